/*
 * Packs a user's login, password, UTC offset, device serials, view window, path filters, IDC and
 * locale into one newline-separated string, encrypts it with IEncryptor, and unpacks such a token
 * back into the same fields. Both building constructors and the decoding constructor share one
 * line order: login, password, offset minutes, serials, from ticks, to ticks, car path, geo filter
 * path, geo show path, IDC, locale. The newline is the separator, so no value may contain one, or
 * every later field shifts.
 */
using System;
using System.IO;
using System.Linq;
using DBLayer.Interfaces;

namespace DBLayer
{
    public sealed class Tokenizer
    {
        public readonly string Token;
        public readonly string Login;
        public readonly string Pass;
        public readonly TimeSpan UTCOffset;
        /// <summary>
        /// Null after the login-based constructor; after decoding, an empty array when the token
        /// has no serials.
        /// </summary>
        public readonly int[] Serials;
        public readonly string carPath;
        public readonly string geoPathFilter;
        public readonly string geoPathShow;
        /// <summary>
        /// View window bounds in UTC. Ticks of 0 in a token mean no bound.
        /// </summary>
        public readonly DateTime? SFrom;
        public readonly DateTime? STo;
        public readonly int IDC;
        public readonly string Locale;

        public Tokenizer(IEncryptor encryptor, string login, string pass, TimeSpan utcoffset, UserRestrictions userRestrictions, int idc, string locale)
        {
            Login = login;
            Pass = pass;
            UTCOffset = utcoffset;
            SFrom = userRestrictions?.ViewFrom;
            STo = userRestrictions?.ViewTo;
            IDC = idc;
            Locale = locale;

            // The serial line is always empty here, and carPath, geoPathFilter and geoPathShow are
            // unassigned, so their lines are empty. Example: login "a", pass "b", offset 180 min,
            // no restrictions, idc 5, locale "en" gives "a\nb\n180\n\n0\n0\n\n\n\n5\nen". A null
            // locale leaves an empty last line.
            string str =
                Login + "\n"
                + Pass + "\n"
                + ((int)UTCOffset.TotalMinutes) + "\n"
                + "\n"
                + (SFrom.HasValue ? SFrom.Value.Ticks : 0) + "\n"
                + ((STo.HasValue) ? STo.Value.Ticks : 0) + "\n"
                + (string.IsNullOrEmpty(carPath) ? "" : carPath.Trim()) + "\n"
                + (string.IsNullOrEmpty(geoPathFilter) ? "" : geoPathFilter.Trim()) + "\n"
                + (string.IsNullOrEmpty(geoPathShow) ? "" : geoPathShow.Trim()) + "\n"
                + idc + "\n"
                + locale;

            Token = encryptor.Encrypt(str);
        }

        /// <summary>
        /// Runs the login-based constructor first, with no restrictions, IDC 0 and no locale. It
        /// then sets SFrom, STo and Token again, which readonly fields allow inside a constructor.
        /// </summary>
        public Tokenizer(IEncryptor encryptor, MakeTokenModel from) : this(encryptor, from.SLogin, from.SPass, TimeSpan.FromMinutes(from.UTCOffset), null, 0, null)
        {
            Serials = from.SDevices;
            // Subtracting UTCOffset minutes turns the parsed time into UTC: with UTCOffset 180, a
            // parsed 10:00 becomes 07:00.
            SFrom = string.IsNullOrEmpty(from.SFrom) ? default(DateTime?) : Shared.Parsers.parseDT(from.SFrom, DateTimeKind.Utc, false).AddMinutes(-from.UTCOffset);
            STo = string.IsNullOrEmpty(from.STo) ? default(DateTime?) : Shared.Parsers.parseDT(from.STo, DateTimeKind.Utc, false).AddMinutes(-from.UTCOffset);

            // Each serial becomes its 4 BitConverter bytes, joined in order and Base64-encoded;
            // {1, 2} gives 8 bytes, or 12 Base64 characters. A null or empty list writes an empty
            // line.
            var expSerNum = (Serials != null && Serials.Any()) ? Convert.ToBase64String(Serials.Select(BitConverter.GetBytes).Aggregate((acc, sel) => acc.Concat(sel).ToArray())) : "";
            carPath = from.carPath ?? "";
            geoPathFilter = from.geoPathFilter ?? "";
            geoPathShow = from.geoPathShow ?? "";

            // Same layout as the login-based token, but with serials and paths filled in and IDC
            // fixed at "0". The trailing newline leaves an empty locale line, which decodes to a
            // null Locale.
            var str =
                Login + "\n"
                + Pass + "\n"
                + ((int)UTCOffset.TotalMinutes) + "\n"
                + expSerNum + "\n"
                + (SFrom.HasValue ? SFrom.Value.Ticks : 0) + "\n"
                + ((STo.HasValue) ? STo.Value.Ticks : 0) + "\n"
                + (string.IsNullOrEmpty(carPath) ? "" : carPath.Trim()) + "\n"
                + (string.IsNullOrEmpty(geoPathFilter) ? "" : geoPathFilter.Trim()) + "\n"
                + (string.IsNullOrEmpty(geoPathShow) ? "" : geoPathShow.Trim()) + "\n"
                + "0\n"
                ;
            Token = encryptor.Encrypt(str);
        }

        /// <summary>
        /// Decodes a token. Any failure, such as bad decryption, a non-numeric field or a missing
        /// line, is swallowed: fields read so far keep their values and the rest stay at their
        /// defaults. Token itself is never set here.
        /// </summary>
        public Tokenizer(IEncryptor encryptor, string token)
        {
            try
            {
                var parsed = encryptor.Decrypt(token).Split(new string[] { "\n" }, StringSplitOptions.None);
                var queue = new System.Collections.Generic.Queue<string>(parsed);
                Login = queue.Dequeue();
                Pass = queue.Dequeue();
                // Each optional tail is guarded by queue.Any(), so shorter tokens still decode.
                UTCOffset = TimeSpan.FromMinutes(queue.Any() ? int.Parse(queue.Dequeue()) : 0);
                Serials = new int[] { };
                if (queue.Any())
                {
                    // n full groups of 4 bytes give n serials, and bytes left over below 4 are
                    // ignored. An empty line gives a zero-length stream and no serials.
                    using (var mem = new MemoryStream(Convert.FromBase64String(queue.Dequeue())))
                    using (var br = new BinaryReader(mem))
                        Serials = Enumerable.Range(0, (int)mem.Length / sizeof(int)).Select(p => br.ReadInt32()).ToArray();
                }
                if (queue.Any())
                {
                    // Once a from-ticks line exists, the to-ticks line is required; Dequeue on an
                    // empty queue throws into the catch.
                    var ts = long.Parse(queue.Dequeue());
                    if (ts > 0) SFrom = new DateTime(ts, DateTimeKind.Utc);

                    var te = long.Parse(queue.Dequeue());
                    if (te > 0) STo = new DateTime(te, DateTimeKind.Utc);

                    if (queue.Any()) carPath = queue.Dequeue();
                    if (queue.Any()) geoPathFilter = queue.Dequeue();
                    if (queue.Any()) geoPathShow = queue.Dequeue();
                    // A non-numeric IDC becomes 0 rather than aborting the decode.
                    if (queue.Any()) IDC = int.TryParse(queue.Dequeue(), out var idc) ? idc : 0;
                    if (queue.Any())
                    {
                        // An empty locale line maps to null, matching a token built without a
                        // locale.
                        Locale = queue.Dequeue();
                        if (string.IsNullOrEmpty(Locale))
                            Locale = null;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Leaves out the password, serials and token.
        /// </summary>
        public override string ToString()
            => Login + ": (UTCOffset=" + UTCOffset + "), " + "SFrom/STo: " + SFrom + "/" + STo;
    }

    public class MakeTokenModelEx
    {
        public string id { get; set; }
        public int iduser { get; set; }
        public int tokenId { get; set; }
        public Guid tokenGuid { get; set; }

        public int[] carPelriMex { get; set; }

        public bool objTrack { get; set; }

        public int[] geoFilterPelriMex { get; set; }
        public int[] geoViewPelriMex { get; set; }

        public bool geoViewIcons { get; set; }
        public bool geoViewLabels { get; set; }

        public string SD { get; set; }
        public string ED { get; set; }

        public string VSD { get; set; }
        public string VED { get; set; }
        public string[] statuses { get; set; }
    }
    public sealed class MakeTokenModel
    {
        public string SLogin { get; set; }
        public string SPass { get; set; }
        public int SOffset { get; set; }
        public int[] SDevices { get; set; }
        public string SFrom { get; set; }
        public string STo { get; set; }
        public string geoPathFilter { get; set; }
        public string geoPathShow { get; set; }
        public string carPath { get; set; }
        public int UTCOffset { get; set; }
    }
}
