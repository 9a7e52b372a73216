namespace Assets.Source.Utilities
{
    /// <summary>
    /// A class that listens to static events: OnEnable subscribes and OnDisable unsubscribes, so
    /// a disabled object gets no calls.
    /// </summary>
    public interface IMessaging
    {
        void OnEnable();

        void OnDisable();

        void subscribe();

        void unsubscribe();
    }
}
