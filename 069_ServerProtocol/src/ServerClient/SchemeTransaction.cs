/*
 * Client side of one scheme transaction. It is built with a loader, a transaction id, a scheme id
 * and a revision, and every call sends the transaction id to a /schemes/ path through the loader.
 * AddScheme, AddItems and DeleteItems change the scheme inside the transaction, splitting items
 * into sections and files and sending sections before files. Commit or Rollback ends the
 * transaction and sets Closed. The progress overloads feed items in batches through the loader's
 * Pipe, sharing a progress counter and a response list that are guarded by Interlocked and lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ServerClient
{
	partial class SchemeTransaction : ISchemeTransaction
	{
		private const string ADD_TRANSACTION = @"/schemes/";
		private const string COMMIT_TRANSACTION = @"/schemes/commit";
		private const string ABORT_TRANSACTION = @"/schemes/rollback";

		private const string ADD_SCHEME_TRANSACTION = @"/schemes/add/";
		private const string ADD_SCHEME = @"/schemes/add/scheme";
		private const string ADD_SECTION = @"/schemes/add/section";
		private const string ADD_FILES = @"/schemes/add/files";

		private const string DELETE_SCHEME_TRANSACTION = @"/schemes/delete/";
		private const string DELETE_SECTION = @"/schemes/delete/section";
		private const string DELETE_FILES = @"/schemes/delete/files";

		/// <summary>
		/// Every request of this class goes through this loader, via Process for a single call or
		/// Pipe for a batched list.
		/// </summary>
		private readonly SchemeLoader _simpleProtocolTcp;
		// id транзакции
		private readonly Guid _id;
		// id схемы
		private readonly Guid _schemeId;
		
		private readonly int _revision;
		

		public SchemeTransaction(SchemeLoader simpleProtocolTcp, Guid id, Guid schemeId, int revision)
		{
			_simpleProtocolTcp = simpleProtocolTcp;
			_id = id;
			_schemeId = schemeId;
			
			_revision = revision;
			// A new transaction starts open; only Commit and Rollback close it.
			Closed = false;
		}

		public Guid SchemeId
		{
			get { return _schemeId; }
		}

		public int Revision
		{
			get { return _revision; }
		}

		public bool Closed
		{
			get; private set;
		}

		public SchemeAccessResult Commit()
		{
			try
			{
				TransactionResult result = _simpleProtocolTcp.Process<TransactionIdBase, TransactionResult>(COMMIT_TRANSACTION,
					new TransactionIdBase {Id = _id}, null);

				return result.Result;
			}
			finally
			{
				// Set in finally, so the transaction counts as closed even when the commit call
				// throws.
				Closed = true;
			}
		}

		public SchemeAccessResult Rollback()
		{
			try
			{
				TransactionResult result = _simpleProtocolTcp.Process<TransactionIdBase, TransactionResult>(ABORT_TRANSACTION,
					new TransactionIdBase {Id = _id}, null);

				return result.Result;
			}
			finally
			{
				// As with Commit, Closed becomes true whether or not the rollback call succeeds.
				Closed = true;
			}
		}

		public SchemeAccessResult AddScheme(string header, string parent = null, bool isKeyRevision = false, ManualResetEventSlim resetEvent = null)
		{
			// The parent name goes into Organization, which is sent as parent_object_name; the
			// transaction and scheme ids come from this instance.
			var result = _simpleProtocolTcp.Process<AddSchemeRequest, SchemeTransactionResponse>(ADD_SCHEME,
				new AddSchemeRequest {Transaction = _id, Id = SchemeId, Header = header, Organization = parent, IsKeyRevision = isKeyRevision},
				resetEvent);
			return result.Result;
		}

		public SchemeChangeItemsResponse AddItems(IList<SchemeItem> schemeItems, Action<int, int> progress, ManualResetEventSlim resetEvent = null)
		{
			var result = SchemeAccessResult.Ok;
			// total counts every item, but only sections and files are sent, so other item types
			// add to total without ever advancing progress.
			int total = schemeItems.Count;
			var responses = new List<SchemeChangeItemResponse>(total);
			var sections = schemeItems.OfType<SchemeSection>().ToList();
			var files = schemeItems.OfType<SchemeFile>().ToList();

			int current = 0;

			// Sections are piped in full before the files pipe starts. The files pipe runs
			// whatever the section result, unlike in the overload without progress.
			_simpleProtocolTcp.Pipe(sections,
				sectionBatch =>
				{
					ManualResetEventExtensionMethods.ThrowCancelIfSet(resetEvent);
					var response = _simpleProtocolTcp.Process<SchemeSectionsBody, SchemeChangeItemsResponse>(ADD_SECTION,
						new SchemeSectionsBody {Transaction = _id, Sections = sectionBatch}, resetEvent);
					// Interlocked.Add returns the new sum. If 3 sections and 2 files each form one
					// batch, progress reports 3 of 5, then 5 of 5.
					int done = Interlocked.Add(ref current, sectionBatch.Count);
					if(progress != null)
						progress(done, total);
					return response;
				},
				response =>
				{
					// The lock guards the shared response list and result. result keeps the first
					// non-Ok value, so a later batch cannot overwrite an earlier failure.
					lock (responses)
					{
						if (response.Responses != null)
							responses.AddRange(response.Responses);
						if (result == SchemeAccessResult.Ok)
							result = response.Result;
					}
					return response.Result == SchemeAccessResult.Ok;
				});

			_simpleProtocolTcp.Pipe(files,
				fileBatch =>
				{
					ManualResetEventExtensionMethods.ThrowCancelIfSet(resetEvent);
					var response = _simpleProtocolTcp.Process<SchemeFileListBody, SchemeChangeItemsResponse>(ADD_FILES,
						new SchemeFileListBody {Transaction = _id, Files = fileBatch}, resetEvent);
					int done = Interlocked.Add(ref current, fileBatch.Count);
					if (progress != null)
						progress(done, total);
					return response;
				},
				response =>
				{
					lock (responses)
					{
						if (response.Responses != null)
							responses.AddRange(response.Responses);
						if (result == SchemeAccessResult.Ok)
							result = response.Result;
					}
					return response.Result == SchemeAccessResult.Ok;
				});
			
			return new SchemeChangeItemsResponse(SchemeId, _id, result, responses);
		}

		public SchemeChangeItemsResponse AddItems(IList<SchemeItem> schemeItems, ManualResetEventSlim resetEvent = null)
		{
			// An empty list returns a default response without contacting the server.
			if(!schemeItems.Any())
				return new SchemeChangeItemsResponse();

			var result = SchemeAccessResult.Ok;
			var responses = new List<SchemeChangeItemResponse>(schemeItems.Count);
			
			resetEvent.ThrowCancelIfSet();
			var sections = schemeItems.OfType<SchemeSection>().ToList();
			if (sections.Any())
			{
				var sectionsResponse = AddItems(sections, resetEvent);
				result = sectionsResponse.Result;
				responses.AddRange(sectionsResponse.Responses);
			}

			resetEvent.ThrowCancelIfSet();
			// Files are sent only when the sections succeeded, so a section failure leaves the
			// files unsent and its result is returned.
			if (result == SchemeAccessResult.Ok)
			{
				var files = schemeItems.OfType<SchemeFile>().ToList();
				if (files.Any())
				{
					var sectionsResponse = AddItems(files, resetEvent);
					result = sectionsResponse.Result;
					responses.AddRange(sectionsResponse.Responses);
				}
			}

			return new SchemeChangeItemsResponse(SchemeId, _id, result, responses);

		}

		/// <summary>
		/// Each batch sends its sections to DELETE_SECTION first; its files then go to DELETE_FILES
		/// only if the section deletion returned Ok.
		/// </summary>
		public SchemeChangeItemsResponse DeleteItems(IList<SchemeItem> schemeItems, Action<int, int> progress, ManualResetEventSlim resetEvent = null)
		{
			var result = SchemeAccessResult.Ok;
			var responses = new List<SchemeChangeItemResponse>(schemeItems.Count);
			int current = 0;
			_simpleProtocolTcp.Pipe(schemeItems,
				batch =>
				{
					ManualResetEventExtensionMethods.ThrowCancelIfSet(resetEvent);
					// Each batch is split by type, so a batch holding both sends its sections and
					// its files as separate requests.
					var batchSections = batch.OfType<SchemeSection>().ToList();
					var batchFiles = batch.OfType<SchemeFile>().ToList();
					// response stays null when the batch holds no sections.
					var response = batchSections.Any()
						? _simpleProtocolTcp.Process<SchemeSectionsBody, SchemeChangeItemsResponse>(DELETE_SECTION,
							new SchemeSectionsBody {Transaction = _id, Sections = batchSections}, resetEvent)
						: null;
					// Files are sent when the batch had no sections, or when the sections returned
					// Ok and files exist; a section failure skips the files.
					if (response == null || (response.Result == SchemeAccessResult.Ok && batchFiles.Any()))
					{
						var filesResponse = _simpleProtocolTcp.Process<SchemeFileListBody, SchemeChangeItemsResponse>(DELETE_FILES,
							new SchemeFileListBody {Transaction = _id, Files = batchFiles}, resetEvent);
						// After both calls, the merged response takes the files' result and joins
						// both response lists, treating a null list as empty.
						response = response == null
							? filesResponse
							: new SchemeChangeItemsResponse(SchemeId, _id, filesResponse.Result,
								(response.Responses ?? Enumerable.Empty<SchemeChangeItemResponse>())
									.Concat(filesResponse.Responses ?? Enumerable.Empty<SchemeChangeItemResponse>()).ToList());
					}
					// Unlike AddItems, progress here is measured against every item, since each
					// batch's full count is added.
					int done = Interlocked.Add(ref current, batch.Count);
					if (progress != null)
						progress(done, schemeItems.Count);
					return response;
				},
				response =>
				{
					lock (responses)
					{
						if (response.Responses != null)
							responses.AddRange(response.Responses);
						// The same rule as in AddItems applies: the first non-Ok batch result is
						// kept.
						if (result == SchemeAccessResult.Ok)
							result = response.Result;
					}
					return response.Result == SchemeAccessResult.Ok;
				});

			return new SchemeChangeItemsResponse(SchemeId, _id, result, responses);
		}

		public SchemeChangeItemsResponse DeleteItems(IList<SchemeItem> schemeItems, ManualResetEventSlim resetEvent = null)
		{
			// Mirrors the AddItems overload without progress: empty input returns a default
			// response, sections are deleted first, and files are deleted only if that returned
			// Ok.
			if (!schemeItems.Any())
				return new SchemeChangeItemsResponse();

			var result = SchemeAccessResult.Ok;
			var responses = new List<SchemeChangeItemResponse>(schemeItems.Count);

			resetEvent.ThrowCancelIfSet();
			var sections = schemeItems.OfType<SchemeSection>().ToList();
			if (sections.Any())
			{
				var sectionsResponse = DeleteItems(sections, resetEvent);
				result = sectionsResponse.Result;
				responses.AddRange(sectionsResponse.Responses);
			}

			resetEvent.ThrowCancelIfSet();
			if (result == SchemeAccessResult.Ok)
			{
				var files = schemeItems.OfType<SchemeFile>().ToList();
				if (files.Any())
				{
					var sectionsResponse = DeleteItems(files, resetEvent);
					result = sectionsResponse.Result;
					responses.AddRange(sectionsResponse.Responses);
				}
			}

			return new SchemeChangeItemsResponse(SchemeId, _id, result, responses);
		}
	}
}
