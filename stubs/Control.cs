// Stand-in for ScriptHookVDotNet's GTA.Control: the game's control indices that the script, the
// LemonUI replacement and the host's part use.
namespace GTA
{
    public enum Control
    {
        Phone = 27,
        Context = 51,
        MeleeAttackLight = 140,
        MeleeAttackHeavy = 141,
        MeleeAttackAlternate = 142,
        FrontendDown = 187,
        FrontendUp = 188,
        FrontendLeft = 189,
        FrontendRight = 190,
        FrontendPause = 199,
        FrontendAccept = 201,
        FrontendCancel = 202,
        ScriptRightAxisX = 220,
        ScriptRightAxisY = 221,
        CursorX = 239,
        CursorY = 240
    }
}
