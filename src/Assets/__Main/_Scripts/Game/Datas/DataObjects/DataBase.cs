/*
 * Base for data objects that have a flag and a logo image. Subclasses set the resource paths, and
 * each texture is loaded through DataFile on first access and then cached. The paths and textures
 * are marked non-serialized, so they are not saved with the object.
 */
using UnityEngine;

[System.Serializable]
public class DataBase
{
    [System.NonSerialized]
    protected string flagFile;
    [System.NonSerialized]
    protected string logoFile;

    [System.NonSerialized]
    private Texture _flag;
    [System.NonSerialized]
    private Texture _logo;

    
    public DataBase() { }


    public Texture flag {
        get {
            // A null result is not cached, so the load is tried again on the next access.
            if (_flag != null) return _flag;
            _flag = DataFile.LoadResTexture(flagFile);
            return _flag;
        }    
    }

    public Texture logo
    {
        get
        {
            if (_logo != null) return _logo;
            _logo = DataFile.LoadResTexture(logoFile);
            return _logo;
        }
    }


}
