/// <summary>
/// The kinds of items the hero can collect.
/// </summary>
public enum TCollectItem { coin, key, cap, heart }
