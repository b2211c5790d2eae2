/*
 * Callbacks an ad reports for load, error and dismissal, each with a string.
 */
using UnityEngine;
namespace SDK.Common
{
    internal interface IAdListener
    {
        void onLoaded(string param);
        void onError(string param);
        void onDismissed(string param);
    }
}
