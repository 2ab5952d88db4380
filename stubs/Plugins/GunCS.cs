// Stand-in for the touch-controls demo's gun, which BulletCS.Init only names.
using UnityEngine;

[AddComponentMenu("ControlFreak-Demos-CS/GunCS")]
public class GunCS : MonoBehaviour { }
