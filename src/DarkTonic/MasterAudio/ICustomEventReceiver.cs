/*
 * Contract for objects that receive named custom events with an origin point, register and
 * unregister themselves, and report which events they subscribe to.
 */
using System.Collections.Generic;
using UnityEngine;
namespace DarkTonic.MasterAudio {
    public interface ICustomEventReceiver {
        void CheckForIllegalCustomEvents();
        void ReceiveEvent(string customEventName, Vector3 originPoint);
        bool SubscribesToEvent(string customEventName);
        void RegisterReceiver();
        void UnregisterReceiver();

        IList<AudioEventGroup> GetAllEvents();
    }
}
