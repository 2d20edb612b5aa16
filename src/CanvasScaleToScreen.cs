/*
 * Sets the CanvasScaler on this object once, at start, to a factor chosen by FTCore's reported
 * aspect ratio. With the defaults, 16:9 gives 1.1.
 */
using UnityEngine;

public class CanvasScaleToScreen : MonoBehaviour {

    public float FourThree = 1.0f;
    public float SixteenNine = 1.1f;
    public float SixteenTen = 1.2f;
	public float EighteenNine = 1.5f;

    // Use this for initialization
    void Start () {
		
		// Any aspect not matched below keeps this factor of 1.0.
		float aspectRatioFloat = 1.0f;
		
		// A CanvasScaler is expected on this same GameObject.
		UnityEngine.UI.CanvasScaler scaler = GetComponent<UnityEngine.UI.CanvasScaler>();
		
        FTCore.Aspect aspectRatio = FTCore.Instance.AspectRatio;

        switch (aspectRatio)
        {
            case FTCore.Aspect.fourthree:
				aspectRatioFloat = FourThree;
                break;
            case FTCore.Aspect.sixteennine:
				aspectRatioFloat = SixteenNine;
                break;
            case FTCore.Aspect.sixteenten:
				aspectRatioFloat = SixteenTen;
                break;

			case FTCore.Aspect.eighteennine:
				aspectRatioFloat = EighteenNine;
				break;
        }
		
		scaler.scaleFactor = aspectRatioFloat;
    }
}
