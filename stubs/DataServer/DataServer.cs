// Stand-in for the game's data server: it keeps each upload it is given, newest last.
using System.Collections.Generic;

public static class DataServer
{
    public static readonly List<string> Uploads = new List<string>();

    public static void Upload(string userData) { Uploads.Add(userData); }
}
