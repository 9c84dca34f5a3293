namespace Evmera.Utility.Misc
{
    /// <summary>
    /// Makes the instance that SOSingleton keeps.
    /// </summary>
    public abstract class SOFactory<T>
    {
        public abstract T Create();
    }
}
