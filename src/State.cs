/*
 * Defines three values, Clear, Open and Close, with no data or behaviour attached.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public enum State
{
	Clear,
	Open,
	Close,
}
