// Stand-in for Unity's standard camera script SmoothFollow: the scripts only switch it on and
// off, and nothing here follows or draws.
using UnityEngine;

public class SmoothFollow : MonoBehaviour { }
