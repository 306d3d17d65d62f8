/*
 * Defines the version 5 scheme request and response payloads. Change requests (add or delete
 * sections and files) derive from SchemeChangeRequestBase, which adds Transaction on top of the
 * base_revision of SchemeBeginTransactionRequest. The delete requests build one entry per
 * SchemeSection or SchemeFile when constructed. Content requests name a section and, optionally, a
 * file inside it.
 */
using Newtonsoft.Json;
using ServerProtocol.Universal.Version5.Converters;
using ServerProtocol.Universal.Version5.SchemeItems;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerProtocol.Universal.Version5.Scheme
{
	internal class SchemeFilesCollection 
		: SchemeItemCollectionBase
	{
		[JsonProperty("files")]
		public List<SchemeItemContent> Files { get; set; }
	}

	internal class SchemeAddSectionsRequest : SchemeChangeRequestBase
	{
		[JsonProperty("sections")]
		public List<SchemeSection> Sections { get; set; }
	}

	internal class SchemeAddFilesRequest : SchemeChangeRequestBase
	{
		[JsonProperty("files")]
		public List<SchemeFile> Files { get; set; }
	}

	internal class SchemeAddRequest 
		: SchemeRequest, ITransactionNumberProvider
	{
		public Guid Transaction { get; set; }

		[JsonProperty("header", DefaultValueHandling = DefaultValueHandling.Ignore)]
		public string Header { get; set; }

		[JsonProperty("parent_object_name", DefaultValueHandling = DefaultValueHandling.Ignore)]
		public string Organization { get; set; }

		/// <summary>
		/// False is the default value for bool, so it is omitted and only a key revision writes the
		/// field.
		/// </summary>
		[JsonProperty("is_key_revision", DefaultValueHandling = DefaultValueHandling.Ignore)]
		public bool IsKeyRevision { get; set; }
	}

	internal class SchemeBeginTransactionRequest 
		: SchemeRequest, ISchemeRevisionNumberProvider
	{
		/// <summary>
		/// A revision of 0 is the default and is left out of the JSON.
		/// </summary>
		[JsonProperty("base_revision", DefaultValueHandling = DefaultValueHandling.Ignore)]
		public int Revision { get; set; }
	}

	internal class SchemeChangeSectionResponse : SchemeChangeItemResponse
	{
		/// <summary>
		/// Section responses have no file name: the getter always returns null, the setter discards
		/// any value, and the property is not serialized.
		/// </summary>
		[JsonIgnore]
		public override string Filename
		{
			get => null;
			set { }
		}
	}

	internal class SchemeChangeFileResponse : SchemeChangeItemResponse
	{
		/// <summary>
		/// For file responses, the section id is read from "section_guid" rather than the name used
		/// by the base class.
		/// </summary>
		[JsonProperty("section_guid")]
		public override Guid SectionId { get; set; }

		public override string Filename { get; set; }
	}

	/// <summary>
	/// Every add and delete change request inherits base_revision and also carries the transaction
	/// it belongs to.
	/// </summary>
	internal abstract class SchemeChangeRequestBase 
		: SchemeBeginTransactionRequest, ITransactionNumberProvider
	{
		public Guid Transaction { get; set; }
	}

	internal class SchemeDeleteFilesRequest : SchemeChangeRequestBase
	{
		[JsonProperty("files")]
		public List<SchemeDeleteFileRequest> Requests { get; }

		public SchemeDeleteFilesRequest(IEnumerable<SchemeFile> requests) 
			=> Requests = requests.Select(file => new SchemeDeleteFileRequest (file)).ToList();
	}

	internal class SchemeDeleteSectionsRequest
		: SchemeChangeRequestBase
	{
		[JsonProperty("sections")]
		public List<SchemeDeleteSectionRequest> Requests { get; }

		public SchemeDeleteSectionsRequest(IEnumerable<SchemeSection> requests)
			=> Requests = requests.Select(section => new SchemeDeleteSectionRequest(section)).ToList();
	}

	internal class SchemeDeleteSectionRequest
	{
		[JsonProperty("guid")]
		public virtual Guid SectionId { get; set; }

		/// <summary>
		/// Lets SchemeDeleteFileRequest skip the section-based constructor and fill the fields from
		/// a SchemeFile instead.
		/// </summary>
		protected SchemeDeleteSectionRequest()
		{
		}

		public SchemeDeleteSectionRequest(SchemeSection section)
		{
			// The section's ContentId is what the server receives under "guid".
			SectionId = section.ContentId;
		}
	}

	internal class SchemeDeleteFileRequest : SchemeDeleteSectionRequest
	{
		/// <summary>
		/// The override renames the id to "section_guid" for files and omits it when it is
		/// Guid.Empty.
		/// </summary>
		[JsonProperty("section_guid", DefaultValueHandling = DefaultValueHandling.Ignore)]
		public override Guid SectionId { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }

		public SchemeDeleteFileRequest(SchemeFile file)
		{
			// The file's ContentId is sent as the id of its section, paired with the file's
			// content name.
			SectionId = file.ContentId;
			Name = file.ContentFilename;
		}
	}

	internal class SchemeDeleteRequest 
		: SchemeRequest, ISchemeRevisionNumberProvider
	{
		public int Revision { get; set; }
	}

	internal class SchemeDeleteResponse 
		: SchemeResponse, ISchemeRevisionNumberProvider
	{
		public int Revision { get; set; }
	}

	internal class SchemeFilesRequest 
		: SchemeRequest, ISchemeRevisionNumberProvider
	{
		public int Revision { get; set; }

		[JsonProperty("files")]
		public List<SchemeItemContentRequest> FileRequests { get; set; }
	}

	internal class SchemeItemContentRequest
	{
		[JsonProperty("section_guid", DefaultValueHandling = DefaultValueHandling.Ignore)]
		public Guid SectionId { get; }

		[JsonProperty("name", DefaultValueHandling = DefaultValueHandling.Ignore)]
		public string Filename { get; }

		/// <summary>
		/// With only a section id, Filename stays null and Ignore drops it, so the entry holds just
		/// "section_guid"; a Guid.Empty id is dropped as well.
		/// </summary>
		public SchemeItemContentRequest(Guid sectionId)
			=> SectionId = sectionId;

		public SchemeItemContentRequest(Guid sectionId, string filename)
			: this(sectionId) => Filename = filename;
	}
}
