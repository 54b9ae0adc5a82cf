/*
 * Contract for a store of connection settings keyed by string, where each entry has an id, a
 * connection string and a type. Boolean results on add, remove and update let implementations
 * report that a call had no effect.
 */
using System;
using System.Collections.Generic;

namespace Selnebex.Elvono.VsPackage.Options
{
  public interface IEntry
  {
    string Id { get; }
    string ConnectionString { get; }
    string Type { get; }
  }

  public interface IConnectionSettingsProvider
  {
    bool ContainsKey(String key);

    IEnumerable<String> Keys { get; }

    IEntry GetEntryByKey(String key);

    bool AddEntry(string key, string connectionString, string type);

    bool RemoveEntry(String key);

    bool UpdateEntry(string oldKey, string newKey, string connectionString, string type);

    void Save();
  }
}
