/*
 * Connects the native change-observer API to managed callbacks. ObserveApiItem registers one
 * shared static native callback and passes the caller's delegate as user data; ObserverCallback
 * unpacks each native event into ChangeEventArgs and invokes that delegate. The _callbacks list
 * holds the registered delegates, and an existing equal instance is reused so the pointer sent
 * when stopping matches the one sent when observing. The StopObserving overloads remove one
 * registration for an item, all registrations of a callback, or everything, and Update only
 * forwards to the native API.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace OctaneUI
{
    using static OctanePlugin;

    internal static class OctaneChangeManager
    {
        /// <summary>
        /// The nature of a change in the API.
        /// </summary>
        [Flags]
        internal enum ChangeType
        {
            /// <summary>
            /// Single-bit values, so they combine into a mask; for example ItemAdded |
            /// ItemValueChanged is 1 + 32 = 33, which is the int passed as eventMask.
            /// </summary>
            ItemAdded = (1 << 0),
            ItemDelete = (1 << 1),
            ConnectionChanged = (1 << 2),
            DestinationAdded = (1 << 3),
            PinsChanged = (1 << 4),
            ItemValueChanged = (1 << 5),
            ItemNameChanged = (1 << 6),
            ItemMoved = (1 << 7),
            LinkerOrderChanged = (1 << 8),
        };

        /// <summary>
        /// A change that has occured in the API.
        /// </summary>
        internal class ChangeEventArgs
        {
            public ChangeType Type;
            /// <summary>
            /// Null when the native event carries a zero owner pointer; ChangedItem follows the
            /// same rule.
            /// </summary>
            public OctaneNode ChangedOwner;
            public uint ChangedOwnerPinIx;
            public OctaneNode ChangedItem;
            public uint ChangedPinIx;
        }

        /// <summary>
        /// A callback that receives changes that have occured in the API.
        /// </summary>
        /// <param name="e">describes the change</param>
        internal delegate void ObserverChangeCallback(ChangeEventArgs e);

        /// <summary>
        /// The delegates whose function pointers native code holds, kept here so that they are not
        /// garbage collected and so that stopping finds the same pointers that were registered.
        /// </summary>
        private static ApiOnChangeCallback _observerCallback = ObserverCallback;
        private static List<ObserverChangeCallback> _callbacks = new List<ObserverChangeCallback>();

        private static void ObserverCallback(IntPtr eventData, IntPtr userData)
        {
            // Copies the native event struct out of the pointer that the native side supplies for
            // this call.
            var apiEvent = (ApiChangeEvent) Marshal.PtrToStructure(eventData, typeof(ApiChangeEvent));

            var callbackEvent = new ChangeEventArgs
            {
                Type = (ChangeType) apiEvent.mType,
                ChangedOwner = (apiEvent.mChangedOwner == IntPtr.Zero) ? null : new OctaneNode(apiEvent.mChangedOwner),
                ChangedOwnerPinIx = apiEvent.mChangedOwnerPinIx,
                ChangedItem = (apiEvent.mChangedItem == IntPtr.Zero) ? null : new OctaneNode(apiEvent.mChangedItem),
                ChangedPinIx = apiEvent.mChangedPinIx
            };

            // userData is the pointer made from the caller's delegate in ObserveApiItem, turned
            // back into a delegate here.
            var callback = (ObserverChangeCallback) Marshal.GetDelegateForFunctionPointer(userData, typeof(ObserverChangeCallback));
            if (callback != null)
            {
                callback(callbackEvent);
            }
        }

        internal static void ObserveApiItem(OctaneItem item, ObserverChangeCallback callback, ChangeType eventMask)
        {
            ApiObserver observer = new ApiObserver();
            // Reuses an equal delegate already held, so the same instance and the same function
            // pointer are used; the delegate is added again even if it was found, giving one list
            // entry per registration.
            callback = _callbacks.Find(registered => registered.Equals(callback)) ?? callback;
            _callbacks.Add(callback);
            observer.mCallback = Marshal.GetFunctionPointerForDelegate(_observerCallback);
            observer.mUserData = Marshal.GetFunctionPointerForDelegate(callback);

            ApiChangeManager_ObserveApiItem(item.IntPtr, ref observer, (int) eventMask);
        }
        
        internal static void StopObserving(OctaneItem item, ObserverChangeCallback callback)
        {
            // The observer is copied into unmanaged memory because this native call takes a
            // pointer, and that memory is freed right after the call returns.
            IntPtr observerPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(ApiObserver)));
            ApiObserver observer = new ApiObserver();
            callback = _callbacks.Find(registered => registered.Equals(callback)) ?? callback;
            // Remove drops only one entry, which matches a single ObserveApiItem call for this
            // callback.
            _callbacks.Remove(callback);
            observer.mCallback = Marshal.GetFunctionPointerForDelegate(_observerCallback);
            observer.mUserData = Marshal.GetFunctionPointerForDelegate(callback);
            Marshal.StructureToPtr(observer, observerPtr, false);

            ApiChangeManager_StopObserving(item.IntPtr, observerPtr);
            Marshal.FreeHGlobal(observerPtr);
        }

        internal static void StopObserving(ObserverChangeCallback callback)
        {
            IntPtr observerPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(ApiObserver)));
            ApiObserver observer = new ApiObserver();
            callback = _callbacks.Find(registered => registered.Equals(callback)) ?? callback;
            // Drops every entry equal to the callback, not just one, because this overload is not
            // tied to a single item.
            _callbacks.RemoveAll(registered => registered.Equals(callback));
            observer.mCallback = Marshal.GetFunctionPointerForDelegate(_observerCallback);
            observer.mUserData = Marshal.GetFunctionPointerForDelegate(callback);
            Marshal.StructureToPtr(observer, observerPtr, false);

            ApiChangeManager_StopObserving(observerPtr);
            Marshal.FreeHGlobal(observerPtr);
        }

        internal static void StopObserving()
        {
            ApiChangeManager_StopObserving();
            // Emptying the list releases every delegate kept alive by ObserveApiItem.
            _callbacks.Clear();
        }

        internal static void Update()
        {
            ApiChangeManager_Update();
        }
    }
}
