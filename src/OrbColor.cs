using UnityEngine;

public class OrbColor : MonoBehaviour {
}
