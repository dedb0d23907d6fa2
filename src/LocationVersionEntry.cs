/*
 * Links a location to per-platform versions. CurrentVesion reads only the Google Play entry (the
 * first if there are several) and returns int.MaxValue when none exists, which UniLocationData
 * treats as never reached.
 */
using System;
using System.Collections.Generic;
using System.Linq;


[Serializable]
public class LocationVersionEntry
{
    public AbstractLocationData location;
    public List<PlatformVersionEntry> version;

    public int CurrentVesion
    {
        get
        {
            PlatformVersionEntry entry = version.FirstOrDefault(e => e.platform == Platforms.GOOGLE_PLAY);
            if (entry == null)
            {
                return int.MaxValue;
            }
            return entry.version;
        }
    }
}
