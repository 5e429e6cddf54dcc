/*
 * Picks a follow target once in Awake from two saved PlayerPrefs values: the selected car and an
 * interior-camera flag choose one of fourteen assigned transforms. Each LateUpdate then moves this
 * object to that target's position, so the choice must be made before the first LateUpdate.
 */
using UnityEngine;

public class SmoothFollower : MonoBehaviour
{
    public Transform InteriorCarCam1, InteriorCarCam2, InteriorCarCam3, InteriorCarCam4, InteriorCarCam5, InteriorCarCam6, InteriorCarCam7;
    public Transform ExteriorCamCam1, ExteriorCamCam2, ExteriorCamCam3, ExteriorCamCam4, ExteriorCamCam5, ExteriorCamCam6, ExteriorCamCam7;
    public Transform target;

    public string selectedCar;
    private string InteriorCam;

    void Awake()
    {
        selectedCar = PlayerPrefs.GetString("SelectedCar");
        InteriorCam = PlayerPrefs.GetString("InteriorCam");

        // Only the exact string "TRUE" selects an interior camera; any other value, including a
        // missing key, takes the exterior branch.
        if (InteriorCam == "TRUE")
        {
            // With no saved key this falls back to "01", the first camera. A value outside "01" to
            // "07" matches no case and keeps whatever target was assigned in the Inspector.
            switch (PlayerPrefs.GetString("SelectedCar", "01"))
            {
                case "01":
                    target = InteriorCarCam1;
                    break;
                case "02":
                    target = InteriorCarCam2;
                    break;
                case "03":
                    target = InteriorCarCam3;
                    break;
                case "04":
                    target = InteriorCarCam4;
                    break;
                case "05":
                    target = InteriorCarCam5;
                    break;
                case "06":
                    target = InteriorCarCam6;
                    break;
                case "07":
                    target = InteriorCarCam7;
                    break;
            }

        }

        else
        {
            switch (PlayerPrefs.GetString("SelectedCar", "01"))
            {
                case "01":
                    target = ExteriorCamCam1;
                    break;
                case "02":
                    target = ExteriorCamCam2;
                    break;
                case "03":
                    target = ExteriorCamCam3;
                    break;
                case "04":
                    target = ExteriorCamCam4;
                    break;
                case "05":
                    target = ExteriorCamCam5;
                    break;
                case "06":
                    target = ExteriorCamCam6;
                    break;
                case "07":
                    target = ExteriorCamCam7;
                    break;
            }
        }
    }


    void LateUpdate()
    {
        // LateUpdate runs after every Update, so this uses the target's final position for the
        // frame. Only position is copied, not rotation.
        transform.position = target.position;

    }

}
