/// <summary>
/// The three kinds of box: plain, explosive, or holding treasure.
/// </summary>
public enum TypeBox { basic, explosive, treasure }
