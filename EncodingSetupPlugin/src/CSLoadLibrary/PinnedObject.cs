using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CSLoadLibrary
{
    /// <summary>
    /// A struct copied to memory that doesn't move (Pointer), plus byte arrays pinned for as long as
    /// the native side may read them (AddPinnedObject), until Clear or Dispose.
    /// </summary>
    public sealed class PinnedObject<T> : IDisposable where T : struct
    {
        private IntPtr pointer_ = IntPtr.Zero;
        private List<GCHandle> pinnedObjects_ = new List<GCHandle>();

        /// <summary>
        /// Copies the struct into the block that Pointer addresses.
        /// </summary>
        public T ManagedObject
        {
            set
            {
                if (pointer_ == IntPtr.Zero)
                {
                    pointer_ = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(T)));
                }
                Marshal.StructureToPtr(value, pointer_, false);
            }
        }

        public IntPtr Pointer
        {
            get { return pointer_; }
        }

        public IntPtr AddPinnedObject(byte[] data)
        {
            GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);
            pinnedObjects_.Add(handle);
            return handle.AddrOfPinnedObject();
        }

        /// <summary>
        /// Releases the pinned arrays; the struct's block stays.
        /// </summary>
        public void Clear()
        {
            foreach (GCHandle handle in pinnedObjects_)
            {
                handle.Free();
            }
            pinnedObjects_.Clear();
        }

        public void Dispose()
        {
            Clear();
            if (pointer_ != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pointer_);
                pointer_ = IntPtr.Zero;
            }
        }
    }
}
