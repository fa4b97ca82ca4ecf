/*
 * A disposable store of static result rows of one kind, filled through Add and looked up by string
 * id.
 */
namespace FOG.Project.HystemExtran7
{
  using System;
  using System.Collections.Generic;
  using FOG.Interfaces;

  internal interface IHe7NativeStaticResultsCollection<T> : IDisposable where T : class, IDistinguishable
  {
    void Add(T staticResult);

    T GetStaticResult(string id);

    IEnumerable<T> StaticResults { get; }
  }
}
