/*
 * Wraps one server-side scheme transaction, identified by a transaction Guid, and turns each
 * operation into a request sent through the shared SchemeLoaderV5 to a path under "/schemes/".
 * Every request carries the transaction Guid, and section and file changes also carry the scheme
 * Id and Revision fixed at construction. Adding and deleting items splits the input into sections
 * and files and sends sections first. Files are sent only when the sections came back Ok. The
 * progress overloads feed items in portions through the loader's SmartPortionwise and count
 * responses as they arrive, and Commit or Rollback ends the transaction by setting Closed.
 */
namespace ServerProtocol.Universal.Version5
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using ServerProtocol.Universal.Version5.Scheme;
  using ServerProtocol.Universal.Version5.SchemeItems;

  /// <summary>
  /// Keeps no request state besides the identifiers set in the constructor, so every method builds
  /// a fresh request object for each call.
  /// </summary>
  internal class SchemeTransactionV5 : ISchemeTransaction
  {
    /// <summary>
    /// Suffixes are built by concatenation, so SuffixSchemeAddSection is "/schemes/add/section" and
    /// SuffixSchemeDeleteFiles is "/schemes/delete/files"; changing SuffixSchemeBase moves every
    /// endpoint at once.
    /// </summary>
    private const string SuffixSchemeBase = "/schemes/";
    private const string SuffixSchemeCommit = SuffixSchemeBase + "commit";
    private const string SuffixSchemeRollback = SuffixSchemeBase + "rollback";

    private const string SuffixSchemeAddBase = SuffixSchemeBase + "add/";
    private const string SuffixSchemeAddScheme = SuffixSchemeAddBase + "scheme";
    private const string SuffixSchemeAddSection = SuffixSchemeAddBase + "section";
    private const string SuffixSchemeAddFiles = SuffixSchemeAddBase + "files";

    private const string SuffixSchemeDeleteBase = SuffixSchemeBase + "delete/";
    private const string SuffixSchemeDeleteSection = SuffixSchemeDeleteBase + "section";
    private const string SuffixSchemeDeleteFiles = SuffixSchemeDeleteBase + "files";

    /// <summary>
    /// Ссылка на реализацию <see cref="SchemeLoader"/>
    /// </summary>
    private readonly SchemeLoaderV5 _schemeLoader;

    /// <summary>
    /// Идентификатор транзакции
    /// </summary>
    private readonly Guid _transactionGuid;

    /// <summary>
    /// Идентификатор схемы
    /// </summary> 
    public Guid SchemeId { get; }

    /// <summary>
    /// Ревизия схемы
    /// </summary>
    public int Revision { get; }

    /// <summary>
    /// Закрыта ли транзакция
    /// </summary>
    public bool Closed { get; private set; }

    /// <summary>
    /// Closed starts false and only Commit or Rollback set it to true; no other method in this
    /// class reads it.
    /// </summary>
    public SchemeTransactionV5(SchemeLoaderV5 schemeLoader, Guid transactionGuid, Guid schemeId, int revision)
    {
      _schemeLoader = schemeLoader;
      _transactionGuid = transactionGuid;
      SchemeId = schemeId;
      Revision = revision;

      Closed = false;
    }

    /// <summary>
    /// Сохранить (закрыть) транзакцию
    /// </summary>
    /// <returns>Результат операции</returns>
    public SchemeAccessResult Commit()
    {
      // The try/finally marks the transaction closed even when the loader call throws, so a failed
      // commit still leaves Closed true.
      try
      {
        var response = _schemeLoader.GetSchemesObjects<TransactionCommitRollBackRequest, TransactionCommitRollbackResponse>(
          SuffixSchemeCommit, new TransactionCommitRollBackRequest { Id = _transactionGuid });

        return response.Result;
      }
      finally
      {
        Closed = true;
      }
    }

    /// <summary>
    /// Отменить (закрыть) транзакцию
    /// </summary>
    /// <returns>Результат операции</returns>
    public SchemeAccessResult Rollback()
    {
      try
      {
        // Uses the same request and response types as Commit, so the server can tell the two apart
        // only by the suffix.
        var response = _schemeLoader.GetSchemesObjects<TransactionCommitRollBackRequest, TransactionCommitRollbackResponse>(
          SuffixSchemeRollback, new TransactionCommitRollBackRequest { Id = _transactionGuid });

        return response.Result;
      }
      finally
      {
        Closed = true;
      }
    }

    /// <summary>
    /// Добавить схему
    /// </summary>
    /// <param name="header">Заголовок добавляемой схемы</param>
    /// <param name="parent">Организация, </param>
    /// <param name="isKeyRevision">Ключ ревизии, для случая когда необходимо добавить ревизию схемы без указания имени схемы.</param>
    /// <returns>Идентификатор созданной схемы и статус ее создания</returns>
    public SchemeAccessResult AddScheme(string header, string parent = null, bool isKeyRevision = false, System.Threading.ManualResetEventSlim resetEvent = null)
    {
      // Unlike the item requests, this one sends no Revision; parent goes into the Organization
      // field, and resetEvent is passed on to the loader.
      var response = _schemeLoader.GetSchemesObjects<SchemeAddRequest, SchemeTransactionResponse>(
        SuffixSchemeAddScheme, new SchemeAddRequest { Transaction = _transactionGuid, Id = SchemeId, Header = header, Organization = parent, IsKeyRevision = isKeyRevision }, resetEvent);

      return response.Result;
    }

    /// <summary>
    /// Добавление объектов схемы
    /// </summary>
    /// <param name="schemeItems">Объекты схемы для добавления</param>
    /// <returns>Результат выполнения операции</returns>
    public SchemeChangeItemsResponse AddItems(IList<SchemeItem> schemeItems, Action<int, int> progress, System.Threading.ManualResetEventSlim resetEvent = null)
    {
      // addedItemsCount accumulates across both the section pass and the file pass, so the
      // progress callback sees one running count against totalCount, the size of the whole input
      // list.
      int addedItemsCount = 0;
      int totalCount = schemeItems.Count;
      SchemeAccessResult result = SchemeAccessResult.Ok;

      var changedItems = new List<SchemeChangeItemResponse>(totalCount);

      // Items that are neither SchemeSection nor SchemeFile drop out here and are never sent,
      // though they still count in totalCount.
      var schemeSections = schemeItems.OfType<SchemeSection>().ToList();
      var schemeFiles = schemeItems.OfType<SchemeFile>().ToList();

      // Each portion checks the cancel event and is then sent as its own add request. The result
      // callback overwrites result with that portion's result, appends its responses and returns
      // true when the portion was not Ok.
      _schemeLoader.SmartPortionwise<SchemeSection, SchemeChangeItemsResponse>(schemeSections,
        portion =>
        {
          resetEvent.ThrowCancelIfSet();
          return AddSections(portion, resetEvent);
        },
        schemeChangeItemsResponse =>
        {
          result = schemeChangeItemsResponse.Result;
          changedItems.AddRange(schemeChangeItemsResponse.Responses);

          addedItemsCount += schemeChangeItemsResponse.Responses.Count;
          // Example: with 3 sections and 2 files, if each pass yields one response per item, the
          // last progress call of the section pass is (3, 5) and the last of the file pass is (5,
          // 5).
          progress?.Invoke(addedItemsCount, totalCount);

          return result != SchemeAccessResult.Ok;
        });

      // Files are sent only when the last section portion returned Ok, so after a failed section
      // pass no file request is made and the failing result is returned.
      if (result == SchemeAccessResult.Ok)
      {
        _schemeLoader.SmartPortionwise<SchemeFile, SchemeChangeItemsResponse>(schemeFiles,
          portion =>
          {
            resetEvent.ThrowCancelIfSet();
            return AddFiles(portion, resetEvent);
          },
          schemeChangeItemsResponse =>
          {
            result = schemeChangeItemsResponse.Result;
            changedItems.AddRange(schemeChangeItemsResponse.Responses);

            addedItemsCount += schemeChangeItemsResponse.Responses.Count;
            progress?.Invoke(addedItemsCount, totalCount);

            return result != SchemeAccessResult.Ok;
          });
      }

      // changedItems holds the responses of every portion that was processed, including a failing
      // one.
      return new SchemeChangeItemsResponse(SchemeId, _transactionGuid, result, changedItems);
    }

    public SchemeChangeItemsResponse AddItems(IList<SchemeItem> schemeItems, System.Threading.ManualResetEventSlim resetEvent = null)
    {
      // An empty list is answered by the parameterless constructor without a server call, rather
      // than from SchemeId and the transaction Guid.
      if (!schemeItems.Any())
        return new SchemeChangeItemsResponse();

      var result = SchemeAccessResult.Ok;
      var changedItems = new List<SchemeChangeItemResponse>(schemeItems.Count);

      // Cancellation is checked before each of the two requests, and all sections go in a single
      // request here, with no portioning.
      resetEvent.ThrowCancelIfSet();
      var schemeSections = schemeItems.OfType<SchemeSection>().ToList();
      if (schemeSections.Any())
      {
        var sectionResp = AddSections(schemeSections, resetEvent);
        result = sectionResp.Result;
        changedItems.AddRange(sectionResp.Responses);
      }

      resetEvent.ThrowCancelIfSet();
      // A non-Ok section result skips the file request entirely and becomes the overall result.
      if (result == SchemeAccessResult.Ok)
      {
        var schemeFiles = schemeItems.OfType<SchemeFile>().ToList();
        if (schemeFiles.Any())
        {
          var filesResp = AddFiles(schemeFiles, resetEvent);
          result = filesResp.Result;
          changedItems.AddRange(filesResp.Responses);
        }
      }

      return new SchemeChangeItemsResponse(SchemeId, _transactionGuid, result, changedItems);
    }

    /// <summary>
    /// Добавление разделов схемы
    /// </summary>
    /// <param name="schemeSections">Разделы схемы для добавления</param>
    /// <returns>Результат выполнения операции</returns>
    private SchemeChangeItemsResponse AddSections(List<SchemeSection> schemeSections, System.Threading.ManualResetEventSlim resetEvent)
    {
      // Additions use PutSchemesObjects, while deletions, commit and rollback use
      // GetSchemesObjects; the section change response is returned as a SchemeChangeItemsResponse.
      var response = _schemeLoader.PutSchemesObjects<SchemeAddSectionsRequest, ServerClient.SectionsChangeResponse>(
        SuffixSchemeAddSection,
        new SchemeAddSectionsRequest { Transaction = _transactionGuid, Id = SchemeId, Revision = Revision, Sections = schemeSections },
        resetEvent);

      return response;
    }

    /// <summary>
    /// Добавление файлов схемы
    /// </summary>
    /// <param name="schemeFiles">Разделы файлов для добавления</param>
    /// <returns>Результат выполнения операции</returns>
    private SchemeChangeItemsResponse AddFiles(List<SchemeFile> schemeFiles, System.Threading.ManualResetEventSlim resetEvent)
    {
      // Mirrors AddSections, with the file suffix and the Files field.
      var response = _schemeLoader.PutSchemesObjects<SchemeAddFilesRequest, ServerClient.FilesChangeResponse>(SuffixSchemeAddFiles,
        new SchemeAddFilesRequest { Transaction = _transactionGuid, Id = SchemeId, Revision = Revision, Files = schemeFiles }, resetEvent);

      return response;
    }

    /// <summary>
    /// Удаление объектов схемы
    /// </summary>
    /// <param name="schemeItems">Объекты схемы для удаления</param>
    /// <returns>Результат выполнения операции</returns>
    public SchemeChangeItemsResponse DeleteItems(IList<SchemeItem> schemeItems, Action<int, int> progress, System.Threading.ManualResetEventSlim resetEvent = null)
    {
      // Unlike the progress overload of AddItems, the list is portioned as a whole without
      // splitting by type. Each portion goes to the overload without progress, which does the
      // split into sections and files itself.
      var result = SchemeAccessResult.Ok;
      var changedItems = new List<SchemeChangeItemResponse>(schemeItems.Count);
      int deletedItemsCount = 0;

      _schemeLoader.SmartPortionwise<SchemeItem, SchemeChangeItemsResponse>(schemeItems,
        (portion => { resetEvent.ThrowCancelIfSet(); return DeleteItems(portion, resetEvent); }),
        response =>
        {
          result = response.Result;
          changedItems.AddRange(response.Responses);
          deletedItemsCount += response.Responses.Count;
          // The total passed is always the full input count, while deletedItemsCount grows by the
          // number of responses each portion returns.
          progress?.Invoke(deletedItemsCount, schemeItems.Count);
          return result != SchemeAccessResult.Ok;
        });

      return new SchemeChangeItemsResponse(SchemeId, _transactionGuid, result, changedItems);
    }

    public SchemeChangeItemsResponse DeleteItems(IList<SchemeItem> schemeItems, System.Threading.ManualResetEventSlim resetEvent = null)
    {
      if (!schemeItems.Any())
        return new SchemeChangeItemsResponse();

      var result = SchemeAccessResult.Ok;
      var changedItems = new List<SchemeChangeItemResponse>(schemeItems.Count);

      resetEvent.ThrowCancelIfSet();
      // Sections are deleted before files, and the file request is skipped unless the section
      // result is Ok.
      var schemeSections = schemeItems.OfType<SchemeSection>().ToList();
      if (schemeSections.Any())
      {
        var sectionResp = DeleteSections(schemeSections, resetEvent);
        result = sectionResp.Result;
        changedItems.AddRange(sectionResp.Responses);
      }

      resetEvent.ThrowCancelIfSet();
      if (result == SchemeAccessResult.Ok)
      {
        var schemeFiles = schemeItems.OfType<SchemeFile>().ToList();
        if (schemeFiles.Any())
        {
          var filesResp = DeleteFiles(schemeFiles, resetEvent);
          result = filesResp.Result;
          changedItems.AddRange(filesResp.Responses);
        }
      }

      return new SchemeChangeItemsResponse(SchemeId, _transactionGuid, result, changedItems);
    }

    /// <summary>
    /// Удаление разделов схемы
    /// </summary>
    /// <param name="schemeSections">Идентификаторы разделов для удаления</param>
    /// <returns>Результат выполнения операции</returns>
    private SchemeChangeItemsResponse DeleteSections(List<SchemeSection> schemeSections, System.Threading.ManualResetEventSlim resetEvent)
    {
      // The request takes the sections through its constructor, while the pelrimex go in the
      // initializer.
      return _schemeLoader.GetSchemesObjects<SchemeDeleteSectionsRequest, ServerClient.SectionsChangeResponse>(SuffixSchemeDeleteSection,
        new SchemeDeleteSectionsRequest(schemeSections) { Transaction = _transactionGuid, Id = SchemeId, Revision = Revision }, resetEvent);
    }

    /// <summary>
    /// Удалить файлы из схемы
    /// </summary>
    /// <param name="schemeFiles">Информация о файлах для удаления</param>
    /// <returns>Результат выполнения</returns>
    private SchemeChangeItemsResponse DeleteFiles(List<SchemeFile> schemeFiles, System.Threading.ManualResetEventSlim resetEvent)
    {
      // The files go to the request constructor, while transaction, scheme Id and Revision are set
      // in the initializer, in the same way as in DeleteSections.
      var response = _schemeLoader.GetSchemesObjects<SchemeDeleteFilesRequest, ServerClient.FilesChangeResponse>(SuffixSchemeDeleteFiles,
        new SchemeDeleteFilesRequest(schemeFiles) { Transaction = _transactionGuid, Id = SchemeId, Revision = Revision }, resetEvent);

      return response;
    }
  }
}
