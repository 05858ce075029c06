/// <summary>
/// The big stone enemy; knocked away like any Enemy.
/// </summary>
public class Golem : Enemy
{
}
