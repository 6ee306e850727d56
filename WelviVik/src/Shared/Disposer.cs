/*
 * Wraps a callback in a Component so that disposing it runs the callback with the disposing flag.
 */
using System;
using System.ComponentModel;

namespace Shared
{
    public class Disposer : Component
    {
        Action<bool> dispose_;

        public Disposer(Action<bool> disposeCallback)
        {
            dispose_ = disposeCallback;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            dispose_(disposing);
        }
    }
}
