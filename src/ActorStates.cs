/// <summary>
/// Animator state names (ExtensionEstado passes the enum name to the animator).
/// </summary>
public enum ActorStates { idle, run, jump, fall, wall, roll, bow, climb }
