using UnityEngine;

public class SmallHeartSyncToBeat : SyncToBeat
{
    public int beatToStart = 0;
    public int beatsToIgnore = 0;

    int _beatsCount = 0;

    public override void SyncAnimToBeat()
    {
        if (_anim == null || !gameObject.activeSelf)
        {
            _anim = GetComponent<Animator>();
            return;
        }

        // Plays on count beatToStart, then every beatsToIgnore counts (at least 1) after it. For
        // example, start 2 with step 4 plays on counts 2, 6 and 10.
        while (beatToStart < _beatsCount)
            beatToStart += Mathf.Max(beatsToIgnore, 1);

        if (_beatsCount == beatToStart)
            Play();

        _beatsCount++;
    }
}
