/*
 * Copies a SkydomeModel's position, rotation and visibility onto this object in a physics step,
 * only while the model's Updater flag is set, then clears the flag. A set Deletion flag destroys
 * the object instead.
 */
using UnityEngine;
using Solleren.Skydomes;

public class SkydomeView : MonoBehaviour
{
    public SkydomeModel SkydomeModel { get; set; }

    private void FixedUpdate()
    {
        if (SkydomeModel == null)
        {
            return;
        }

        if (SkydomeModel.Updater == false)
        {
            return;
        }

        if (SkydomeModel.Deletion == true)
        {
            Destroy(gameObject);
            SkydomeModel = null;

            return;
        }

        transform.position = SkydomeModel.Position;
        transform.eulerAngles = SkydomeModel.Rotation;

        renderer.enabled = SkydomeModel.Enabled;

        SkydomeModel.Updater = false;
    }
}
