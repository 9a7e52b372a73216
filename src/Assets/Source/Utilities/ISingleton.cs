namespace Assets.Source.Utilities
{
    /// <summary>
    /// A class with one live instance: singleton sets the static instance or removes the copy.
    /// </summary>
    public interface ISingleton
    {
        void singleton();
    }
}
