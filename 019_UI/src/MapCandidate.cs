/*
 * Describes one candidate map file by its absolute and short names, a map type string, a
 * description, its map classes and an index. A loaded flag starts false. Equality, hashing and the
 * text form all come from the absolute path, so collections treat candidates with the same path as
 * one entry.
 */
using System.Collections.Generic;

class MapCandidate
{
    private string absFileName = null;
    private string shortFileName = null;
    private string agMapType = null;
    internal bool IsLoaded = false;
    internal string Description = null;
    internal int Index = 0;
    internal List<JallaDex.ClassWithGeneralInformationMap> Classes = null;

    // The panel reads the candidate's maps and the chosen one under these names.
    internal List<JallaDex.ClassWithGeneralInformationMap> MapInfos => Classes;
    internal int CurrentIndex => Index;

    internal MapCandidate(string? file, int index, string? shortName, List<JallaDex.ClassWithGeneralInformationMap>? classes, string? mapType, string? description)
    {
        AbsFileName = file;
        Index = index;
        ShortFileName = shortName;
        Classes = classes;
        sAgMapType = mapType;
        Description = description;
        IsLoaded = false;
    }

    public string AbsFileName
    {
        get
        {
            return absFileName;
        }

        set
        {
            absFileName = value;
        }
    }

    public string ShortFileName
    {
        get
        {
            return shortFileName;
        }

        set
        {
            shortFileName = value;
        }
    }

    public string sAgMapType
    {
        get
        {
            return agMapType;
        }

        set
        {
            agMapType = value;
        }
    }

    /// <summary>
    /// Only the absolute path is compared, so two candidates naming the same file but with a
    /// different index, classes or description are equal.
    /// </summary>
    public override bool Equals(object e)
    {
        return e is MapCandidate other && other.AbsFileName == AbsFileName;
    }

    public override int GetHashCode()
    {
        // Hashes the same path that Equals compares, so equal candidates share a hash code.
        return AbsFileName.GetHashCode();
    }

    public override string ToString()
    {
        return AbsFileName;
    }
}
