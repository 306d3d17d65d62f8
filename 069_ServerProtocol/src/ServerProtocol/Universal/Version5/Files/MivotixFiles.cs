/*
 * Defines the version 5 JSON payloads for moving files to and from devices, addressed by serial
 * number through DeviceId, and objects addressed by name and type through MivotixObject. Upload
 * requests carry files cut into portions by CommonFileAddRequest, one portion per entry, with a
 * flag on the last one. Content requests send only file names. Device responses share a "result"
 * field through DeviceFileResponseBase and list files with their content, per-file change results
 * or per-file status.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Structure;

namespace ServerProtocol.Universal.Version5.Files
{
	internal class CommonFileAddRequest
	{
		// send only
		[JsonProperty("file_name")]
		public string Name { get; set; }

		[JsonProperty("file_offset")]
		public Int32 Offset { get; set; }

		[JsonProperty("file_size")]
		public Int32 Size { get; set; }

		[JsonProperty("file_content")]
		public byte[] Content { get; set; }

		[JsonProperty("file_complete")]
		public bool Completed { get; set; }

		/// <summary>
		/// The portion is taken from the file's whole content: with 10 bytes, offset 0 and
		/// portionSize 4 sends bytes 0 to 3 with Completed false; offset 8 sends 2 bytes with
		/// Completed true, since 8 + 4 &gt;= 10.
		/// </summary>
		public CommonFileAddRequest(ICommonFile f, int offset, int portionSize)
		{
			Name = f.Name;
			Offset = offset;
			Content = f.Content.Skip(offset).Take(portionSize).ToArray();
			// Size is the length of this portion, not of the whole file, so a last portion shorter
			// than portionSize reports its real length.
			Size = Content.Length;
			// An offset at or past the end gives empty content and still marks the file complete.
			Completed = offset + portionSize >= f.Content.Length;
		}
	}

	internal class CommonFileChangeResult
	{
		[JsonProperty("file_name")]
		public string Filename { get; set; }
		public ChangeFileResult Result { get; set; }
	}

	internal class CommonFileContentRequest
	{
		// send only
		[JsonProperty("file_name")]
		public string Name { get; set; }

		/// <summary>
		/// The constructor sets only Name, so every content request sends file_size as -1 unless a
		/// caller changes it.
		/// </summary>
		[JsonProperty("file_size")]
		public Int32 Size { get; set; } = -1;

		public CommonFileContentRequest(string filename)
			=> Name = filename;
	}

	internal class DeviceAddFilesRequest 
		: DeviceId
	{
		[JsonProperty("files")]
		public List<CommonFileAddRequest> Files { get; set; }

		/// <summary>
		/// Leaves Files null; the caller must assign the list before sending.
		/// </summary>
		public DeviceAddFilesRequest(int serialNumber) 
			: base(serialNumber)
		{
		}

		public DeviceAddFilesRequest(int serialNumber, List<CommonFileAddRequest> files) 
			: base(serialNumber) => Files = files;
	}

	internal class DeviceFileListResponse 
		: DeviceFileResponseBase
	{
		[JsonProperty("files")]
		public List<CommonFile> Files { get; set; }
	}

	/// <summary>
	/// Adds the "result" field next to the device id inherited from DeviceId, so the list, content
	/// and change responses for devices all carry it.
	/// </summary>
	internal abstract class DeviceFileResponseBase 
		: DeviceId
	{
		[JsonProperty("result")]
		public UserFilesResult Result { get; set; }
	}

	internal class DeviceFilesChangeResponse 
		: DeviceFileResponseBase
	{
		[JsonProperty("files")]
		public List<CommonFileChangeResult> Files { get; set; }
	}

	internal class DeviceFilesResponse 
		: DeviceFileResponseBase
	{
		[JsonProperty("files")]
		public List<CommonFile> Files { get; set; }
	}

	internal class MivotixAddFilesRequest 
		: MivotixObject
	{
		[JsonProperty("files")]
		public List<CommonFileAddRequest> Files { get; set; }

		/// <summary>
		/// Copies only Name and Type from the object; Files stays null until assigned or the
		/// two-argument constructor is used.
		/// </summary>
		public MivotixAddFilesRequest(IMivotixObject obj) 
			: base(obj.Name, obj.Type)
		{
		}

		public MivotixAddFilesRequest(IMivotixObject obj, List<CommonFileAddRequest> files) 
			: this(obj) => Files = files;
	}

	internal class MivotixFileListResponse
		: MivotixFileResponseBase
	{
		[JsonProperty("files")]
		public List<CommonFile> Files { get; set; }
	}

	internal class MivotixFilesChangeResponse 
		: MivotixFileResponseBase
	{
		[JsonProperty("files")]
		public List<CommonFileChangeResult> Files { get; set; }
	}

	internal class MivotixFilesRequest
		: MivotixObject
	{
		[JsonProperty("files")]
		public List<CommonFileContentRequest> Files { get; set; }

		public MivotixFilesRequest(IMivotixObject obj) 
			: base(obj.Name, obj.Type)
		{
		}

		/// <summary>
		/// Wraps each file name in its own content request, keeping the order of the names given.
		/// </summary>
		public MivotixFilesRequest(IMivotixObject obj, IEnumerable<string> filenames) 
			: this(obj) => Files = filenames.Select(fn => new CommonFileContentRequest(fn)).ToList();
	}

	internal class DeviceFilesRequest
		: DeviceId
	{
		[JsonProperty("files")]
		public List<CommonFileContentRequest> Files { get; set; }

		public DeviceFilesRequest(int serialNumber)
			: base(serialNumber)
		{
		}

		/// <summary>
		/// Same as the object form, but the target is the device with this serial number.
		/// </summary>
		public DeviceFilesRequest(int serialNumber, IEnumerable<string> filenames)
			: base(serialNumber) => Files = filenames.Select(fn => new CommonFileContentRequest(fn)).ToList();
	}

	internal class MivotixFilesResponse 
		: MivotixFileResponseBase
	{
		[JsonProperty("files")]
		public List<CommonFileResponse> Files { get; set; }
	}

	/// <summary>
	/// Extends CommonFile with a per-file status, used in responses about object files.
	/// </summary>
	internal class CommonFileResponse
		: CommonFile
	{
		[JsonProperty("file_status")]
		public FileStatus Status { get; set; }
	}
}
