/// <summary>
/// The day on which a daily reward may be given; a reward without one is given on any day.
/// </summary>
public class RewardDayRequirement
{
}
