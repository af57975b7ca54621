/*
 * Lists the tool frame modification kinds: ALL, then _ABS, _PLUS and _MINUS for each of X, Y, Z,
 * A, B and C, then NON_BC.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
    public enum TeToolFrameModificationTypes
    {
        ALL,
        X_ABS,
        X_PLUS,
        X_MINUS,
        Y_ABS,
        Y_PLUS,
        Y_MINUS,
        Z_ABS,
        Z_PLUS,
        Z_MINUS,
        A_ABS,
        A_PLUS,
        A_MINUS,
        B_ABS,
        B_PLUS,
        B_MINUS,
        C_ABS,
        C_PLUS,
        C_MINUS,
        NON_BC
    }
}
