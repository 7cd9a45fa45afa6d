/*
 * Serializable record of an artifact's map position and whether it exists.
 */
using System;

[Serializable]
public struct ArtifactState
{
    public MapPosition Position;
    public bool Exists;
}
