/// <summary>
/// A track obstacle (tag "Obstacle"); a dash knocks it away like an Enemy.
/// </summary>
public class Obstacle : Enemy
{
}
