// Stand-in for the first-person kit's touch input controller on the player; the scripts only
// turn it off and on.
using UnityEngine;

public class FPSInputControllerMobile : MonoBehaviour {
}
