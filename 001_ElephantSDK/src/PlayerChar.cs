/// <summary>
/// The values -1 and 1 let a side be used directly as a sign.
/// </summary>
public enum PlayerChar { Left=-1, Right=1 }
