/*
 * Pairs a platform with a version number, serialized for the inspector.
 */
using System;

[Serializable]
public class PlatformVersionEntry
{
    public Platforms platform;
    public int version;
}
