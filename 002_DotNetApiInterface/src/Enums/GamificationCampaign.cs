/*
 * Gamification campaign kinds, numbered from Tutorial = 0 to MultiSeatBusinessTutorial = 3.
 */
namespace DotNetApiInterface.Enums
{
    public enum GamificationCampaign : uint
    {
        Tutorial,
        BasicTutorial,
        SingleSeatBusinessTutorial,
        MultiSeatBusinessTutorial
    }
}
