/// <summary>
/// Pairs a map position with a presence flag; System.Serializable lets Unity serialize its public
/// fields.
/// </summary>
[System.Serializable]
public struct MagicGateState {
    public MapPosition Position;
    public bool Exists;
}
