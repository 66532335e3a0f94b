namespace Quadaria.Utilities {
  /// <summary>
  /// Condition on a synchronization context that an awaiter waits for (see SyncContextAwaiter).
  /// </summary>
  public delegate bool SyncContextText(System.Threading.SynchronizationContext context);
}
