/// <summary>
/// GetHit.callback: takes the damage; onAddHit returns whether it was applied.
/// </summary>
public interface IAddHit
{
    bool onAddHit(int n);
    void onHitDie();
}
