/*
 * Sizes the camera so one world unit is one screen pixel and stretches each listed object by the
 * ratio of screen size to the first object's rendered size. objects must be non-empty, and its
 * first entry needs a MeshRenderer.
 */
using UnityEngine;

public class ScreenResolution : MonoBehaviour {
    public GameObject[] objects;
    public Camera cam;

    private float width;
    private float height;
    private float widthProportion;
    private float heightProportion;

    void Awake() {
        width = Screen.width;
        height = Screen.height;

        // Measured once, before any scaling: a 1024×768 screen and a 512×384 first object give
        // ratios of 2 and 2.
        widthProportion = width / objects[0].GetComponent<MeshRenderer>().bounds.size.x;
        heightProportion = height / objects[0].GetComponent<MeshRenderer>().bounds.size.y;


        // Half the pixel height as orthographic size makes the view exactly height world units
        // tall.
        cam.orthographicSize = height / 2;

        for(int i=0;i<objects.Length;i++){
            GameObject background = objects[i];

            Vector3 scale = background.transform.localScale;
            Vector3 position = background.transform.localPosition;
            scale.x = scale.x * widthProportion;
            scale.y = scale.y * heightProportion;
            // Positions are scaled too, so a child at x 100 moves to 200 with a ratio of 2.
            position.x = position.x * widthProportion;
            position.y = position.y * heightProportion;

            background.transform.localScale = scale;
            background.transform.localPosition = position;
        }
    }
}
