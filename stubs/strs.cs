// Stand-in for the table in which the program hides its own strings (update sources, JSON keys,
// prompt texts, the updater's file name and the build date). Nothing is decoded here: every index
// gives null, so the update check ends silently through its own catch.

public static class strs
{
    public static string GetStr(int index)
    {
        return null;
    }
}
