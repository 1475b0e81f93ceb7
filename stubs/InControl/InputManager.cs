// Replacement for the InControl input library, written from this game's callers: the attached
// devices and the one in use, and the MonoBehaviour that updates them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace InControl
{
    public static class InputManager
    {
        public static readonly List<InputDevice> Devices = new List<InputDevice>();

        /// <summary>
        /// The device with the latest new press; before any press, the first device.
        /// </summary>
        public static InputDevice ActiveDevice { get; internal set; }

        public static void AttachDevice(InputDevice device)
        {
            Devices.Add(device);
        }

        internal static void Update()
        {
            foreach (InputDevice device in Devices)
            {
                if (device.Update())
                    ActiveDevice = device;
            }
        }
    }

    public class InControlManager : MonoBehaviour
    {
        /// <summary>
        /// Full names of the UnityInputDeviceProfile classes to make devices from.
        /// </summary>
        public List<string> customProfiles = new List<string>();

        void Start()
        {
            // The devices that the manager of a scene before a reload made give way to this one's,
            // which come first; the host's own devices stay attached.
            InputManager.Devices.RemoveAll(device => device.Profile != null);
            for (int i = 0; i < customProfiles.Count; i++)
            {
                UnityInputDeviceProfile profile = (UnityInputDeviceProfile)Activator.CreateInstance(Type.GetType(customProfiles[i]));
                InputManager.Devices.Insert(i, new InputDevice(profile));
            }
            InputManager.ActiveDevice = InputManager.Devices[0];
        }

        void Update()
        {
            InputManager.Update();
        }
    }
}
