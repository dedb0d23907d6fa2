/// <summary>
/// Types that the location data names. They hold nothing in this project.
/// </summary>
public class GroundLayer { }

public class LocationBGData { }

public class IVector2 { }

public class GenerateTemplate { }

public class ItemCountEntry { }

public class KeyValuePairSer { }

public class Collection { }
