namespace Quadaria.Utilities
{
  /// <summary>
  /// Condition on a synchronization context; awaiting it resumes in a context that satisfies it.
  /// </summary>
  public delegate bool SyncContextText(System.Threading.SynchronizationContext context);
}
