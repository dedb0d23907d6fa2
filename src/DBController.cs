using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The saved rows, kept in a plain file under Application.persistentDataPath, one "id index value" line
/// each. Every write of the file first has LevelController save the location ID.
/// </summary>
public class DBController : Singleton<DBController>
{
    /// <summary>
    /// The game's version code, and the row that SaveCurrentVersion stores it in.
    /// </summary>
    public const int GAME_VERSION = 10;
    public const int VERSION_ID = 1;

    readonly Dictionary<(int, int), DBParametrData> rows = new Dictionary<(int, int), DBParametrData>();
    bool loaded;
    bool inTransaction;

    public DBController()
    {
        Instance = this;
    }

    public static string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, "save.db"); }
    }

    /// <summary>
    /// Reads the file the first time only.
    /// </summary>
    public IEnumerator InitDB()
    {
        if (!loaded && File.Exists(FilePath))
        {
            foreach (string line in File.ReadAllLines(FilePath))
            {
                int[] values = line.Split(' ').Select(int.Parse).ToArray();
                AddObject(new DBParametrData(values[0], values[1]) { IntValue = values[2] }, false);
            }
        }
        loaded = true;
        yield return null;
    }

    public DBParametrData GetParamData(int id, int index)
    {
        DBParametrData data;
        rows.TryGetValue((id, index), out data);
        return data;
    }

    /// <summary>
    /// Stores the row. With saveNow, outside a transaction, the file is written at once.
    /// </summary>
    public void AddObject(DBParametrData obj, bool saveNow)
    {
        rows[(obj.id, obj.index)] = obj;
        if (saveNow && !inTransaction)
        {
            Write();
        }
    }

    public void StartTransaction()
    {
        inTransaction = true;
    }

    /// <summary>
    /// Ends the transaction and writes what it held.
    /// </summary>
    public void FinishTransaction(bool async)
    {
        inTransaction = false;
        Write();
    }

    public IEnumerator AutoSaveForce()
    {
        Write();
        yield return null;
    }

    /// <summary>
    /// Writes the file every minute of game time.
    /// </summary>
    public void StartAutoSave()
    {
        StopAllCoroutines();
        StartCoroutine(AutoSave());
    }

    IEnumerator AutoSave()
    {
        while (true)
        {
            yield return new WaitForSeconds(60.0f);
            Write();
        }
    }

    public int GetGameVersion()
    {
        return GAME_VERSION;
    }

    public void SaveCurrentVersion()
    {
        AddObject(new DBParametrData(VERSION_ID, 0) { IntValue = GetGameVersion() }, false);
    }

    void Write()
    {
        LevelController.Instance.Save();
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllLines(FilePath, rows.Values.Select(r => r.id + " " + r.index + " " + r.IntValue));
    }
}
