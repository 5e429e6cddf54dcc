/*
 * Draws a dial-and-needle speedometer with Unity's immediate-mode GUI. Awake places the dial
 * relative to the screen size. Start reads the saved "SelectedCar" code to choose the car, its top
 * speed and its full-scale needle angle. Update samples the car's velocity each frame, and OnGUI
 * turns the speed-to-top-speed ratio into a needle rotation.
 */
using UnityEngine;
using System.Collections.Generic;
public class SpeedometerUI : MonoBehaviour
{
  
    public InGameNotifier iGmaeNotifier;
public Texture2D dialTex;
public Texture2D needleTex;

public Vector2 dialPos;



void Awake()
{

        // Dial position scales with the screen: on 1920x1080 it is about (1664, 477).
        dialPos.x = Screen.width / 1.12f / 1.03f;
        dialPos.y = Screen.height / 2.2f / 1.03f;
      

    }
    // Use this for initialization
    void Start ()
{
        switch (PlayerPrefs.GetString("SelectedCar", "01"))
        {
            case "01":
                car = iGmaeNotifier.PlayerCars[0];
                // Top speed uses the same 210 factor as speed in Update, so their ratio is
                // unitless and reaches 1 when velo equals MaxSpeed.
                topSpeed = iGmaeNotifier.PlayerCars[0].MaxSpeed * 210;
                topSpeedAngle = 145;
                break;
            case "02":
                car = iGmaeNotifier.PlayerCars[1];
                topSpeed = iGmaeNotifier.PlayerCars[1].MaxSpeed * 210;
                topSpeedAngle = 145;
                break;
            case "03":
                car = iGmaeNotifier.PlayerCars[2];
                topSpeed = iGmaeNotifier.PlayerCars[2].MaxSpeed * 210;
                topSpeedAngle = 135;
                break;
            case "04":
                car = iGmaeNotifier.PlayerCars[3];
                topSpeed = iGmaeNotifier.PlayerCars[3].MaxSpeed * 210;
                topSpeedAngle = 715;
                break;
            case "05":
                car = iGmaeNotifier.PlayerCars[4];
                topSpeed = iGmaeNotifier.PlayerCars[4].MaxSpeed * 210;
                topSpeedAngle = 50;
                break;
            case "06":
                car = iGmaeNotifier.PlayerCars[5];
                topSpeed = iGmaeNotifier.PlayerCars[5].MaxSpeed * 210;
                topSpeedAngle = 100;
                break;
            case "07":
                car = iGmaeNotifier.PlayerCars[6];
                topSpeed = iGmaeNotifier.PlayerCars[6].MaxSpeed * 210;
                topSpeedAngle = 90;
                break;
        }



    }
    private void OnGUI()
{
    // === SPEEDOMETER ===
    GUI.DrawTexture(new Rect(dialPos.x, dialPos.y, dialTex.width / metreresolution, dialTex.height / metreresolution), dialTex);
    // Pivot is the centre of the dial as drawn, after shrinking by metreresolution.
    Vector2 pivot = new Vector2(dialPos.x + dialTex.width / metreresolution / 2, dialPos.y + dialTex.height / metreresolution / 2);

    // The matrix is saved so the rotation applies only to the needle, then restored.
    Matrix4x4 previous = GUI.matrix;
    // get current speed and calculate new angle for dynamic change:
    float fspeed = speed / topSpeed;
    // Lerp clamps the ratio to 0..1, so the needle stops at topSpeedAngle above top speed; with
    // stopAngle 0, topSpeedAngle 145 and half speed it gives 72.5.
    float nAngle = Mathf.Lerp(stopAngle, topSpeedAngle, fspeed);

        GUIUtility.RotateAroundPivot(nAngle, pivot);

    // The needle's bottom-left corner sits on the pivot, so it turns about that corner.
    GUI.DrawTexture(new Rect(pivot.x, pivot.y - needleTex.height / metreresolution, needleTex.width / metreresolution, needleTex.height / metreresolution), needleTex);

        GUI.matrix = previous;
}
 float metreresolution = 1.8f;
    static Dictionary<string, int> dd;
   public float topSpeedAngle = 900;
    float topSpeed;
    public float stopAngle;
    TransformCarController car;
   public float speed;

	// Update is called once per frame
	void Update ()
	{
        // Scaled by 210 to match topSpeed from Start.
        speed = car.velo* 210;
    }
}
