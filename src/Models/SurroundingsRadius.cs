/*
 * Fixed radius choices; each member's integer value equals the number in its name.
 */
namespace EDExplorationBuddy.Models
{
    public enum SurroundingsRadius
    {
        Ly10 = 10,
        Ly25 = 25,
        Ly50 = 50,
        Ly100 = 100
    }
}
