/// <summary>
/// Status.callback: told when a hit lands and when hp reaches 0.
/// </summary>
public interface IStatus
{
    void onHit();
    void onDie();
}
