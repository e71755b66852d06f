using System;

/// <summary>
/// FX_LOOP carries FX's bit, so the FX calls of SoundManager reach the loops too.
/// </summary>
[Flags]
public enum ESOUND_TYPE
{
	FX = 1,
	MUSIC = 2,
	FX_LOOP = 4 | FX,
	EVERYTHING = FX | MUSIC | FX_LOOP
}
