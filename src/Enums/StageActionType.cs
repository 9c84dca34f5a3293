namespace Evmera.Enums
{
    /// <summary>
    /// The action a stage action request reports; sent by its name.
    /// </summary>
    internal enum StageActionType
    {
        AdInteracted
    }
}
