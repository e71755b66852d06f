/*
 * Describes a sound by an ID, a default volume, a settable counter and either one path or a set of
 * paths. Reading Path returns a random member of the set when it is non-empty, otherwise the
 * single path.
 */
using UnityEngine;

public class SoundClip
{
    public int ID { get; private set; }


    public string Path
    {
        get
        {
            if (_paths != null && _paths.Length > 0)
                return _paths[Random.Range(0, _paths.Length)];
            else
                return _path;
        }
        private set { _path = Path; }
    }
    private string[] _paths = null;
    private string _path = "";

    public float DefaultVolume { get; private set; }

    public int Count { get; set; }

    public SoundClip(int id, string path, float volume)
    {
        ID = id;
        DefaultVolume = volume;
        Count = 0;

        _path = path;
    }

    public SoundClip(int id, string[] paths, float volume)
    {
        ID = id;
        DefaultVolume = volume;
        Count = 0;

        _paths = paths;
    }
}
