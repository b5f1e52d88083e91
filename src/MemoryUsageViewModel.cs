/*
 * Holds the render engine's memory figures and scene counts for display, and refreshes them from
 * OctaneRenderEngine in Update. Each private setter raises change notifications only when its
 * value really changes. The memory setters also raise the percentage properties, because those are
 * derived from the raw byte fields. Activate performs one first Update, and Reset sets everything
 * to zero, which brings both percentages to 0.
 */
using System;
using OctaneUIVM;

namespace OctaneUI
{
    class MemoryUsageViewModel : NotificationObject
    {
        UInt64 _usedMem;        // bytes
        UInt64 _freeMem;        // bytes
        UInt64 _totalMem;       // bytes
        UInt32 _triCount;
        UInt32 _displTriCount;
        UInt32 _hairCount;
        UInt32 _meshCount;

        /// <summary>
        /// The field holds bytes; the getter gives MB, dividing by 1,000,000, so 2,500,000,000
        /// shows as 2500.
        /// </summary>
        public UInt64 MemoryUsed
        {
            get
            {
                return _usedMem / (1000 * 1000);
            }
            private set
            {
                // The comparison uses the raw byte field, so a notification fires on any
                // byte-level change, even when the shown MB value stays the same.
                if (_usedMem != value)
                {
                    _usedMem = value;
                    RaisePropertyChanged("MemoryUsed");
                    // Both percentages read _usedMem, so they are raised here as well.
                    RaisePropertyChanged("PercentUsed");
                    RaisePropertyChanged("PercentSystem");
                }
            }
        }

        public UInt64 MemoryFree
        {
            get
            {
                return _freeMem / (1000 * 1000);
            }
            private set
            {
                if (_freeMem != value)
                {
                    _freeMem = value;
                    RaisePropertyChanged("MemoryFree");
                    // Only PercentSystem depends on free memory, so PercentUsed is not raised.
                    RaisePropertyChanged("PercentSystem");
                }
            }
        }

        public UInt64 MemoryTotal
        {
            get
            {
                return _totalMem / (1000 * 1000);
            }
            private set
            {
                if (_totalMem != value)
                {
                    _totalMem = value;
                    RaisePropertyChanged("MemoryTotal");
                    // Total memory is the divisor of both percentages.
                    RaisePropertyChanged("PercentUsed");
                    RaisePropertyChanged("PercentSystem");
                }
            }
        }

        public UInt32 TriangleCount
        {
            get
            {
                return _triCount;
            }
            private set
            {
                if (_triCount != value)
                {
                    _triCount = value;
                    RaisePropertyChanged("TriangleCount");
                }
            }
        }

        public UInt32 DisplacementCount
        {
            get
            {
                return _displTriCount;
            }
            private set
            {
                if (_displTriCount != value)
                {
                    _displTriCount = value;
                    RaisePropertyChanged("DisplacementCount");
                }
            }
        }

        public UInt32 HairCount
        {
            get
            {
                return _hairCount;
            }
            private set
            {
                if (_hairCount != value)
                {
                    _hairCount = value;
                    RaisePropertyChanged("HairCount");
                }
            }
        }

        public UInt32 MeshCount
        {
            get
            {
                return _meshCount;
            }
            private set
            {
                if (_meshCount != value)
                {
                    _meshCount = value;
                    RaisePropertyChanged("MeshCount");
                }
            }
        }

        public float PercentSystem
        {
            // Uses bytes, not the rounded MB values. With total 8,000,000,000, free 2,000,000,000
            // and used 4,000,000,000 this gives 25. A total of 0 returns 0 instead of dividing by
            // zero.
            get { return _totalMem != 0 ? (float)(_totalMem - _freeMem - _usedMem) / _totalMem * 100 : 0; }
        }

        public float PercentUsed
        {
            // With the same figures, 4,000,000,000 / 8,000,000,000 * 100 gives 50. The cast to
            // float comes before the division, so the result is not cut down to an integer.
            get { return _totalMem != 0 ? (float)_usedMem / _totalMem * 100 : 0; }
        }

        internal
        void Update()
        {
            UInt64 used, free, total;
            UInt32 triCount, displTriCount, hairCount, meshCount;
            // One engine call fills all seven values. They are then assigned through the setters,
            // so each one raises its own notifications.
            OctaneRenderEngine.GetMemoryUsage(out used, out free, out total, out triCount, out displTriCount, out hairCount, out meshCount);
            MemoryUsed = used;
            MemoryFree = free;
            MemoryTotal = total;
            TriangleCount = triCount;
            DisplacementCount = displTriCount;
            HairCount = hairCount;
            MeshCount = meshCount;
        }

        internal
        void Activate()
        {
            Update();
        }

        internal
        void Reset()
        {
            // Setting total to zero makes both percentages return 0 through their guard.
            MemoryUsed = 0;
            MemoryFree = 0;
            MemoryTotal = 0;
            TriangleCount = 0;
            DisplacementCount = 0;
            HairCount = 0;
            MeshCount = 0;
        }
    }
}
