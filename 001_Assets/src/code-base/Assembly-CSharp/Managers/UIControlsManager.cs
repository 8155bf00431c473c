/*
 * Names five action button kinds, spelled in lowercase, from move to ability.
 */
namespace PlayerControl
{
    public enum UIActionButtonsTypes
    {
        move,
        attack,
        cooling,
        weapon,
        ability
    }
}
