/*
 * Hooks that run once before and once after, plus before and after each named table; both
 * per-table hooks return a bool.
 */
using DBLayer;

namespace ImportExport {
    public interface IDBImportAdapter {
        void Before(DBStorage db);
        void After(DBStorage db);
        bool BeforeEachTable(DBStorage db, string tableName);
        bool AfterEachTable(DBStorage db, string tableName);
    }
}
