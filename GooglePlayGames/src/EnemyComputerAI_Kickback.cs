/// <summary>
/// An enemy that is knocked back when hit.
/// </summary>
public class EnemyComputerAI_Kickback : EnemyComputerAI
{
}
