/*
 * Builds scheme metadata (GUID, creation and modification times, force-update flag, creator
 * version and caption settings) by scanning an XML stream forward with XmlReader. Both data
 * constructors call XmlReadPropertiesStream, which walks the elements after a fixed root and
 * descendant and dispatches on key/value attributes and a nested caption block. The caption block
 * is handed to two helper readers, each bound to a subtree. Scanning stops as soon as every
 * expected field has been seen, so the rest of a large document is not read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

using GarraTix;

using MsgPack.Serialization;

using Polenter.Serialization;

namespace ZennoDor {
	public sealed class AGSchemeInfo : ISchemeInfo {
		public Guid GUID { get; set; }

		public DateTime Created { get; set; }

		public DateTime Modified { get; set; }

		public bool ForceUpdate { get; set; }

		public string IndividualCaption { get; set; }

		public bool UseIndividualCaption { get; set; }

		public string CreatedByVersion { get; set; }

		/// <summary>
		/// These attributes keep the property out of both the MessagePack and SharpSerializer
		/// output, so it is only filled by parsing.
		/// </summary>
		[MessagePackIgnore]
		[ExcludeFromSerialization]
		public Dictionary<string, string> LocalizedCaptions { get; set; }

		public long TotalLength { get; set; }

		[MessagePackIgnore]
		[ExcludeFromSerialization]
		public string FileName { get; set; }


		/// <summary>
		/// Only timestamps with one to three fractional-second digits parse; a value with no
		/// fraction matches none of these, and the property keeps its default.
		/// </summary>
		private static readonly string[] DateTimeFormats = { "yyyy.MM.dd HH:mm:ss.fff", "yyyy.MM.dd HH:mm:ss.ff", "yyyy.MM.dd HH:mm:ss.f" };


		/// <summary>
		/// Moves the reader to each attribute of the current element, or of the next named element
		/// when a name is given, and collects name/value pairs.
		/// </summary>
		private Dictionary<string, string> XmlGetAttributesDictionary (string elementName, XmlReader stream) {
			if (!string.IsNullOrEmpty(elementName)) {
				stream.ReadToFollowing(elementName);
			}

			var result = new Dictionary<string, string>();
			if (!stream.MoveToFirstAttribute()) {
				return result;
			}

			string val = null;
			do {
				var key = stream.Name;

				stream.ReadAttributeValue();
				val = stream.Value;

				result.Add(key, val);
			} while (stream.MoveToNextAttribute());

			return result;
		}

		private void XmlReadPropertiesStream (Stream stm, bool isHeaderOnly = false) {
			bool createdFound = false,
				modifiedFound = false,
				versionFound = false,
				captionFound = false,
				forceUpdateFound = false;
			
			using XmlReader stream = XmlReader.Create(stm);
			
			// If the expected root or its descendant is absent, the method returns quietly and
			// every property keeps its default.
			if (!stream.ReadToFollowing(yg.hwh("", 58586))) {
				return;
			}

			if (!stream.ReadToDescendant(yg.hwh("", 59745))) {
				return;
			}

			bool guidFound = false;

			while (stream.Read()) {
				if (stream.NodeType != XmlNodeType.Element)
					continue;

				if (stream.Name == yg.hwh("", 62006)) {
					if (stream.AttributeCount < 2)
						continue;

					// After MoveToAttribute the reader sits on an attribute; the next Read still
					// advances to the following node.
					if (!stream.MoveToAttribute(yg.hwh("", 58132)))
						continue;
					var key = stream.Value;

					if (!stream.MoveToAttribute(yg.hwh("", 62474)))
						continue;
					var value = stream.Value;

					if (key == yg.hwh("", 63045)) {
						// Guid.Parse throws on a malformed value, and bool.Parse below does the
						// same, so these keys abort the whole read.
						GUID = Guid.Parse(value);
						guidFound = true;
					}
					else if (key == yg.hwh("", 60592)) {
						DateTime created;
						if (
							DateTime.TryParseExact(
								value,
								DateTimeFormats,
								new CultureInfo(yg.hwh("", 62142)),
								DateTimeStyles.AssumeUniversal,
								out created
							)
						) {
							// AssumeUniversal followed by ToUniversalTime leaves the stored value
							// with Kind Utc and no offset shift.
							Created = created.ToUniversalTime();
							createdFound = true;
						}
					}
					else if (key == yg.hwh("", 63516)) {
						DateTime modified;
						if (
							DateTime.TryParseExact(
								value,
								DateTimeFormats,
								new CultureInfo(yg.hwh("", 62142)),
								DateTimeStyles.AssumeUniversal,
								out modified
							)
						) {
							Modified = modified.ToUniversalTime();
							modifiedFound = true;
						}
					}
					else if (key == yg.hwh("", 62990)) {
						ForceUpdate = bool.Parse(value);
						forceUpdateFound = true;
					}
					else if (key == yg.hwh("", 62052)) {
						CreatedByVersion = value;
						versionFound = true;
					}
				}
				else if (stream.Name == yg.hwh("", 58586)) {
					if (stream.AttributeCount < 1)
						continue;

					if (!stream.MoveToAttribute(yg.hwh("", 58132)) || stream.Value != yg.hwh("", 61788))
						continue;

					// ReadSubtree requires the reader to be on an element, so it must leave the
					// attribute it was checked on.
					stream.MoveToElement();

					captionFound = true;

					// Дальше идут вложенные узлы, поэтому только читаем подузел
					using var captionTree = stream.ReadSubtree();

					while (captionTree.Read()) {
						if (captionTree.NodeType != XmlNodeType.Element)
							continue;

						if (captionTree.Name == yg.hwh("", 62006)) {
							var caption = XmlReadLocalizedSubtreeStream(captionTree.ReadSubtree());

							if (caption.Item1 == yg.hwh("", 61551))
								UseIndividualCaption = bool.Parse(caption.Item2);
							else if (caption.Item1 == yg.hwh("", 58722))
								IndividualCaption = caption.Item2;
						}
						else if (captionTree.Name == yg.hwh("", 58662)) {
							if (captionTree.GetAttribute(yg.hwh("", 58132)) == yg.hwh("", 62050)) {
								// LocalizedCaptions stays null unless this branch runs.
								LocalizedCaptions = XmlReadLocalizedDictionary(captionTree.ReadSubtree());
							}
						}
					}
				}
				else {
					try {
						stream.Skip();
					}
					catch {
						// Because & binds tighter than |, the failure is swallowed when both dates
						// were already read or when only the header is wanted.
						if (createdFound & modifiedFound | isHeaderOnly)
							return;
						throw;
					}
				}

				// Stops early once all six fields are found, so the remaining XML is never parsed.
				if (guidFound && createdFound && modifiedFound && versionFound && captionFound && forceUpdateFound)
					return;
			}
		}

		private Tuple<string, string> XmlReadLocalizedSubtreeStream (XmlReader stream) {
			// The first Read positions the subtree reader on its root element; GetAttribute
			// returns null for a missing attribute.
			stream.Read();
			var culture = stream.GetAttribute(yg.hwh("", 60900));
			var val = stream.GetAttribute(yg.hwh("", 59928));
			return new Tuple<string, string>(culture, val);
		}

		private Dictionary<string, string> XmlReadLocalizedDictionary (XmlReader stream) {
			var result = new Dictionary<string, string>();

			// Within each entry, the first matching child supplies the key and the next one the
			// value; an entry without a second child is skipped, and a repeated key makes Add
			// throw.
			while (stream.ReadToFollowing(yg.hwh("", 63106))) {
				if (!stream.ReadToFollowing(yg.hwh("", 57344)))
					continue;

				var key = stream.GetAttribute(yg.hwh("", 58834));

				if (stream.ReadToFollowing(yg.hwh("", 57344))) {
					var val = stream.GetAttribute(yg.hwh("", 58834));

					result.Add(key, val);
				}
			}

			return result;
		}

		public AGSchemeInfo(Stream stm, bool isHeaderOnly = false) {
			XmlReadPropertiesStream(stm, isHeaderOnly);
		}

		public AGSchemeInfo (string fileName) {
			FileName = fileName;

			// FileShare.ReadWrite lets the file be opened even while another process holds it open
			// for writing.
			using var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			XmlReadPropertiesStream(fs);
			fs.Close();
		}

		/// <summary>
		/// Leaves every property at its default, with no parsing.
		/// </summary>
		public AGSchemeInfo() { }
	}
}
