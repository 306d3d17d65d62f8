/*
 * Builds cadastral-boundary image requests against a map-export service and reshapes the images it
 * returns. The size parameter in the URL sets how many 256-pixel tiles one request spans (_Nx,
 * _Ny). GetBlockName turns a tile index into a metric bounding box covering that span, GetFullURL
 * appends it to the URL, and CheckDownloadStream cuts the returned image down to one 256x256 tile.
 * A second class collects the features found at a clicked point and prints them as text.
 */
using GeoClasses;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;

namespace InternetMaps
{
    internal sealed class RRCMap : BaseRosreestr
    {
		/// <summary>
		/// Tiles covered by one request along X and Y; they stay 1 unless the URL asks for a size
		/// above 256 pixels.
		/// </summary>
		private Int32 _Nx = 1;
        private Int32 _Ny = 1;
		
		internal RRCMap()
		{
			this.itemNameMap = "Росреестр (Кадастровые границы)";
			this.itemNameMapEngl = "Rosreestr (Cadastral boundaries)";

            this.nameDir = "Rrc";

			this.parentMap = new InternetMapType[] { InternetMapType.RRM };

			this.constUrl = "http://pkk.rosreestr.ru/arcgis/rest/services/PKK6/Cadastre/MapServer/export?" +
                "bboxSR=102100&size=1024%2C1024&imageSR=102100&format=png32&transparent=true&dpi=96&f=image&bbox=";
            this.mapsUrlsField = "URLRRC=";

            // Must run after constUrl is set, because the tile span is read from that URL's size
            // parameter.
            this.InitSizeTile(this.constUrl, ref this._Nx, ref this._Ny);
        }
        internal override String GetExtension(Int32 Level)
        {
            return ".png";
        }
        internal override String GetBlockName(Int32 CurNum_X, Int32 CurNum_Y, Int32 Level)
		{
			Point p = new Point();
			PointDouble ptLonLat, ptMetr1, ptMetr2;
			ptLonLat = new PointDouble();
			ptMetr1 = new PointDouble();
			ptMetr2 = new PointDouble();

            Int32 nBlockSize = 256;
            p.X = CurNum_X * nBlockSize;
            p.Y = CurNum_Y * nBlockSize;
            // The first corner is the tile's own pixel origin. For tile (2,3) it is pixel
            // (512,768).
            this.Pos2LonLat(p, ptLonLat, Level, nBlockSize);

            this.LonLat2Metr(ptLonLat, ptMetr1);

            // The second corner lies _Nx by _Ny tiles further on. With a span of 4 and tile (2,3),
            // it is pixel (1536,1792), so the box matches the 1024-pixel image the URL asks for.
            p.X = (CurNum_X + this._Nx) * nBlockSize;
            p.Y = (CurNum_Y + this._Ny) * nBlockSize;
            this.Pos2LonLat(p, ptLonLat, Level, nBlockSize);

            this.LonLat2Metr(ptLonLat, ptMetr2);

            // Invariant culture keeps the decimal point as '.', giving "x1,y1,x2,y2", which is
            // appended after "bbox=".
            return String.Format(
                CultureInfo.InvariantCulture, "{0:f8},{1:f8},{2:f8},{3:f8}",
                ptMetr1.Longitude, ptMetr1.Latitude, ptMetr2.Longitude, ptMetr2.Latitude);
        }
        internal override String GetFullURL(String blockName, Int32 BLNumX, Int32 BLNumY, Int32 Level,
            GetHttpWebRequestDelegate ExternalGetHttpWebRequestDelegate, MapLanguage mapLanguage)
        {
            // Next(4) yields 0 to 3, so only the first four arrayURL entries can replace a '*' in
            // the URL.
            Int32 numServer = RRCMap.random.Next(4);

            return this.constUrl.Replace("*", RRCMap.arrayURL[numServer]) + blockName;
        }
        internal override void SetConstUrl()
        {
            // Recomputes the span from the current constUrl. If the new size is 256 or less, the
            // old _Nx and _Ny are kept.
            this.InitSizeTile(this.constUrl, ref this._Nx, ref this._Ny);
        }
        internal override MemoryStream CheckDownloadStream(MemoryStream memoryStream)
        {
            if (this._Nx > 1 || this._Ny > 1)
            {
                if (memoryStream != null)
                {
                    // The image is drawn unscaled and clipped into a transparent 256x256 canvas,
                    // so only its top-left tile survives. The stream is then truncated and
                    // refilled with that PNG.
                    Bitmap bitmap1 = new Bitmap(memoryStream);
                    Bitmap bitmap255x255 = new Bitmap(256, 256);
                    Graphics g = Graphics.FromImage(bitmap255x255);
                    g.Clear(Color.Transparent);
                    g.DrawImageUnscaledAndClipped(bitmap1, new Rectangle(0, 0, bitmap1.Width, bitmap1.Height));

                    memoryStream.SetLength(0);
                    bitmap255x255.Save(memoryStream, ImageFormat.Png);

                    bitmap255x255.Dispose();
                    bitmap1.Dispose();
                }
                return memoryStream;
            }
            return memoryStream;
        }

        private void InitSizeTile(String url, ref Int32 nx, ref Int32 ny)
        {
            Int32 startIndex = String.IsNullOrEmpty(url) ? -1 : url.ToLower().IndexOf("size");
            if (startIndex > 0)
            {
                // Skips "size" and the following '=' to reach the value.
                startIndex += 5;
                Int32 endIndex = url.IndexOf('&', startIndex);
                if (endIndex > startIndex)
                {
                    // "1024%2C1024" becomes "1024,1024" after lowercasing and decoding the comma.
                    String[] array = url.Substring(startIndex, endIndex - startIndex).ToLower().
                        Replace("%2c", ",").Split(new char[] { ',' });
                    if (array != null && array.Length == 2 &&
                        Int32.TryParse(array[0], out Int32 a1) && Int32.TryParse(array[1], out Int32 a2) &&
                        a1 > 256 && a2 > 256)
                    {
                        // Integer division: 1024 gives 4, and 600 gives 2.
                        nx = a1 / 256;
                        ny = a2 / 256;
                    }
                }
            }
        }
    }

    public class SelectMapObjectRosreestr : SelectMapObjectBase
    {
        public List<FeaturesParam> features;
        internal MapLanguage mapLanguage;

        internal SelectMapObjectRosreestr(List<FeaturesParam> features, PointDouble pointClick,
            MapLanguage mapLanguage)
        {
            this.features = features;
            this.pointClick = pointClick;
            this.mapLanguage = mapLanguage;
            this.isData = true;
        }
        public override String ToString()
        {
            String textInfo = String.Empty;
            // Features are joined one per line in the chosen language. A null list gives an empty
            // string.
            if(this.features != null)
            {
                for(Int32 i = 0; i < this.features.Count; i++)
                {
                    if(textInfo.Length > 0)
                    {
                        textInfo += Environment.NewLine;
                    }
                    textInfo += this.features[i].GetString(this.mapLanguage);
                }
            }
            return textInfo;
        }
    }
}
