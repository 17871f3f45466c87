/*
 * Console sub-commands for the debug camera, dispatched by SubCommandSupporter to the matching Do
 * method. Creating the command makes sure a DebugCamera object exists and switches to it,
 * disabling the main camera and the scripts on it; DoOff reverses this. Most methods pass parsed
 * numbers to the CameraDebugController on that object, while DoDefHeight and DoDefDist adjust the
 * main camera's FieldCamera and then leave debug mode. Objects are looked up by name or tag on
 * each access, and a bad number raises ArgumentException.
 */
using System;
using Solleren.Debug.Commands.Helpers;
using Solleren.Utils;
using UnityEngine;

namespace Solleren.Debug.Commands
{
    public class CameraCommand : SubCommandSupporter
    {
        public CameraCommand()
        {
            if (DebugCamera == null)
            {
                // Activated and renamed so the name-based DebugCamera lookup finds it:
                // GameObject.Find skips inactive objects, and Instantiate adds a suffix to the
                // name.
                var obj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Debug/DebugCamera"));
                obj.SetActive(true);
                obj.name = "DebugCamera";
            }
            DoOn();
        }

        public void DoOn()
        {
            // The debug camera is enabled before the main camera is switched off, and Enable
            // re-reads the camera-to-target offset before touch control resumes.
            DebugCamera.enabled = true;
            MainCameraEnable(false);
            CameraDebugController.Enable = true;

            Console.AddLine("camera debug mode on");

        }

        public void DoOff()
        {
            CameraDebugController.Enable = false;
            MainCameraEnable(true);

            DebugCamera.enabled = false;
            Console.AddLine("camera debug mode off");
        }

        public void DoRot(string direction, string angel)
        {
            DoRotation(direction, angel);
        }

        public void DoRotation(string direction, string angle)
        {
            // "v" orbits about the camera's right axis and "h" about its up axis; the angle is
            // parsed first, so a bad number throws before any rotation.
            switch (direction)
            {
                case "v":
                    CameraDebugController.SetRotation(InputPattern.SingleSlideVertical, ParseFloat(angle));
                    break;
                case "h":
                    CameraDebugController.SetRotation(InputPattern.SingleSlideHorizontal, ParseFloat(angle));
                    break;
                default:
                    throw new ArgumentException("invalid input for 'camera rot v|h <angle>'");
            }
        }

        public void DoZoom(string inputValue)
        {
            // Positive values step away from the target one unit per step; negative ones step
            // closer and stop at 5 units.
            CameraDebugController.SetDistance(ParseFloat(inputValue));
        }

        public void DoView(string inputValue)
        {
            DoFieldofview(inputValue);
        }

        public void DoFieldofview(string inputValue)
        {
            CameraDebugController.CurrentFieldOfView = ParseFloat(inputValue);
        }

        public void DoLookat(string x, string y, string z)
        {
            var v = ConvertVector3(x, y, z);
            CameraDebugController.CurrentTargetPosition = v;
            Console.AddLine("set camera look at " + v);
        }

        public void DoTrace(string param)
        {
            UnityEngine.Debug.Log(CameraDebugController);
            // Any parameter other than "on" turns tracing off.
            CameraDebugController.Trace = param == "on";
        }

        public void DoShow(string property)
        {
            switch (property)
            {
                case "pos":
                case "position":
                    Console.AddLine("current position: " + CameraDebugController.CurrentPosition.ToString());
                    break;
                case "rot":
                case "rotation":
                    Console.AddLine("current rotation: " + CameraDebugController.CurrentRotation);
                    break;
                case "mode":
                    Console.AddLine("camera debug mode is " + (CameraDebugController.Enable ? "on" : "off"));
                    break;
                case "target":
                case "lookat":
                    Console.AddLine("camera look at " + CameraDebugController.CurrentTargetPosition);
                    break;
                default:
                    throw new ArgumentException("Unknown input for 'camera show'");
            }
        }

        public void DoDefHeight(string delta)
        {
            FieldCamera fieldCamera = GameObject.FindWithTag("MainCamera").GetComponent<FieldCamera>();
            Vector3 v = fieldCamera.GetCameraPosition();
            // Adds delta to the field camera's height, e.g. y 10 with delta "-2.5" stores 7.5,
            // then leaves debug mode.
            v.y += ParseFloat(delta);
            fieldCamera.SetCameraPosition(v);
            Console.AddLine("FieldCamera DefaultHeight: " + v.y);
            this.DoOff();
        }

        public void DoDefDist(string delta)
        {
            FieldCamera fieldCamera = GameObject.FindWithTag("MainCamera").GetComponent<FieldCamera>();
            float v = fieldCamera.LastDistance;
            // Adds delta to LastDistance and stores the sum as the new default distance.
            v += ParseFloat(delta);
            fieldCamera.SetCameraDefaultDistance(v);
            Console.AddLine("FieldCamera DefaultDistance: " + v);
            this.DoOff();
        }

        private Vector3 ConvertVector3(string x, string y, string z)
        {
            return new Vector3(ParseFloat(x), ParseFloat(y), ParseFloat(z));
        }


        private float ParseFloat(string stringValue)
        {
            float val;
            if (!float.TryParse(stringValue, out val))
            {
                throw new ArgumentException(stringValue + " is not a number");
            }
            return val;
        }

        private void MainCameraEnable(bool enable)
        {
            var mainCamera = GameObject.FindWithTag("MainCamera");
            // Turns the camera component and every MonoBehaviour on the MainCamera-tagged object
            // on or off together.
            mainCamera.camera.enabled = enable;

            //カメラが持っているスクリプトも連動させる.
            foreach (var script in mainCamera.GetComponents<MonoBehaviour>())
            {
                script.enabled = enable;
            }
        }

        private Camera DebugCamera
        {
            get
            {
                var obj = GameObject.Find("DebugCamera");
                // Null when no active object named DebugCamera exists; the CameraDebugController
                // property dereferences this result.
                return obj ? obj.camera : null;
            }
        }

        private CameraDebugController CameraDebugController
        {
            get { return DebugCamera.gameObject.GetComponent<CameraDebugController>(); }
        }

        private ConsoleGUIController Console
        {
            get { return GameObject.Find("GUI/GUIController").GetComponent<ConsoleGUIController>(); }
        }

        private GUIController GuiController
        {
            get { return GameObject.Find("GUI/GUIController").GetComponent<GUIController>(); }
        }
    }
}
