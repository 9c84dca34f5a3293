/*
 * Stage action kinds; AdInteracted is the only member.
 */
namespace Evmera.Communication.Models
{
    internal enum StageActionType
    {
        AdInteracted
    }
}
