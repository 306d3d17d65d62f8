/*
 * Holds a shared DBStorage for derived adapters and disposes that storage when the adapter is
 * disposed.
 */
namespace Map.Extensions.Adapters
{
  using System;
  using DBLayer;

  public abstract class BaseAdapter : IDisposable
  {
    protected readonly DBStorage db;

    protected BaseAdapter(DBStorage db)
    {
      this.db = db;
    }

    public void Dispose()
    {
      db?.Dispose();
    }
  }
}
