// Stand-in for Easy Save 2 (Moodkie): ES2 reads save files in the device's data folder; ES2Web talks to
// a save server kept in the folder that ES2_SERVER_PATH names (else save/server, made when needed), with
// one file a webfilename that holds an entry a tag; a named folder that is not there is a server that
// can't be reached. No network is used.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Web;
using UnityEngine;

public static class ES2
{
    public static bool Exists(string path)
    {
        return File.Exists(FullPath(path));
    }

    public static T Load<T>(string path)
    {
        return JsonSerializer.Deserialize<T>(Entry(path));
    }

    public static T[] LoadArray<T>(string path)
    {
        return JsonSerializer.Deserialize<T[]>(Entry(path));
    }

    internal static string FullPath(string path)
    {
        return Path.Combine(Application.persistentDataPath, path.Split('?')[0]);
    }

    // "file?tag=name" reads that tag's entry; a path with no tag reads the file's first entry.
    static string Entry(string path)
    {
        Dictionary<string, string> entries = DataFile.Read(FullPath(path));
        string[] parts = path.Split("?tag=");
        return parts.Length > 1 ? entries[parts[1]] : entries.Values.First();
    }
}

public class ES2Web
{
    string webfilename;
    string tag;
    Dictionary<string, string> downloaded = new Dictionary<string, string>();
    string[] filenames;
    public bool isError;
    public string error;
    public string errorCode;

    public ES2Web(string url)
    {
        var query = HttpUtility.ParseQueryString(new Uri(url).Query);
        webfilename = query["webfilename"];
        tag = query["tag"];
    }

    static string ServerFolder
    {
        get { return Path.GetFullPath(Environment.GetEnvironmentVariable("ES2_SERVER_PATH") ?? "save/server"); }
    }

    string ServerFile
    {
        get { return Path.Combine(ServerFolder, webfilename ?? ""); }
    }

    public IEnumerator Download()
    {
        yield return null;
        if (Unreachable())
        {
            yield break;
        }
        Dictionary<string, string> saved = DataFile.Read(ServerFile);
        if (saved.ContainsKey(tag))
        {
            downloaded[tag] = saved[tag];
        }
        else
        {
            Fail("05", "No data with the tag " + tag + " exists for " + webfilename);
        }
    }

    public IEnumerator Upload<T>(T data)
    {
        return Send(JsonSerializer.Serialize(data));
    }

    public IEnumerator Upload<T>(T[] data)
    {
        return Send(JsonSerializer.Serialize(data));
    }

    IEnumerator Send(string value)
    {
        yield return null;
        if (Unreachable())
        {
            yield break;
        }
        if (string.IsNullOrEmpty(webfilename))
        {
            Fail("01", "No webfilename was given");
            yield break;
        }
        Dictionary<string, string> saved = DataFile.Read(ServerFile);
        saved[tag] = value;
        DataFile.Write(ServerFile, saved);
    }

    public T Load<T>(string tag)
    {
        return JsonSerializer.Deserialize<T>(downloaded[tag]);
    }

    public T[] LoadArray<T>(string tag)
    {
        return JsonSerializer.Deserialize<T[]>(downloaded[tag]);
    }

    // Keeps what was downloaded in that save file of the device.
    public void SaveToFile(string path)
    {
        Dictionary<string, string> saved = DataFile.Read(ES2.FullPath(path));
        foreach (KeyValuePair<string, string> entry in downloaded)
        {
            saved[entry.Key] = entry.Value;
        }
        DataFile.Write(ES2.FullPath(path), saved);
    }

    public IEnumerator DownloadFilenames()
    {
        yield return null;
        if (!Unreachable())
        {
            filenames = Directory.GetFiles(ServerFolder).Select(Path.GetFileName).ToArray();
        }
    }

    public string[] GetFilenames()
    {
        return filenames;
    }

    bool Unreachable()
    {
        if (Environment.GetEnvironmentVariable("ES2_SERVER_PATH") == null)
        {
            Directory.CreateDirectory(ServerFolder);
        }
        if (!Directory.Exists(ServerFolder))
        {
            Fail("00", "Could not connect to the server");
        }
        return isError;
    }

    void Fail(string code, string message)
    {
        isError = true;
        errorCode = code;
        error = message;
    }
}
