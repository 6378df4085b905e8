// Stand-in for the vehicle physics package: the car's input, its driving script and the following
// camera, with only the members the scripts call. Driving itself is not simulated.
using UnityEngine;

public class CarControl : MonoBehaviour
{
	public float steerInput;
	public float motorInput;
}

public class CarMain : MonoBehaviour
{
}

public class CamSmoothFollow : MonoBehaviour
{
}
