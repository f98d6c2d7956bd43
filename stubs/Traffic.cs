// Stand-in for the traffic asset (not the real one): traffic is not rebuilt, so the spawner does nothing.
using UnityEngine;

public class TSTrafficSpawner : MonoBehaviour { }
