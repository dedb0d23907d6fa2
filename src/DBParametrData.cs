/// <summary>
/// One saved row: a parameter ID and index with its value.
/// </summary>
public class DBParametrData
{
    public readonly int id;
    public readonly int index;
    public int IntValue;

    public DBParametrData(int id, int index)
    {
        this.id = id;
        this.index = index;
    }
}
