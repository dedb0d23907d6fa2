/*
 * Extends AbstractLocationData with a template, a top offset, item counts and an in-ground flag.
 */
using System;

[Serializable]
public class PreCreatedLocationData : AbstractLocationData
{
    public bool ingroundLocation;
    public GenerateTemplate template;
    public int TopOffset;
    public ItemCountEntry[] items;
}
