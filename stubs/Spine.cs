// Stand-in for the Spine runtime (Spine, Spine.Unity). Skeleton data is art: the host gives each
// animation its length and its events; the player loop plays track 0 and raises Complete and Event.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Spine
{
    public class EventData
    {
        public string name;
    }

    public class Event
    {
        public EventData Data;
        public float Time;
    }

    public class Animation
    {
        public string name;
        public float duration;
        public readonly List<Event> events = new List<Event>();
        public string Name => name;

        /// <summary>An animation of the given length; events are given as (time, name).</summary>
        public Animation(string name, float duration, params (float time, string name)[] events)
        {
            this.name = name;
            this.duration = duration;
            foreach (var e in events) this.events.Add(new Event { Time = e.time, Data = new EventData { name = e.name } });
        }
    }

    public class SkeletonData
    {
        public readonly Dictionary<string, Animation> animations = new Dictionary<string, Animation>();
    }

    public class TrackEntry
    {
        public Animation animation;
        public bool loop;
        internal float time;
        internal bool completed;
        public Animation Animation => animation;
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);
        public event TrackEntryDelegate Complete;
        public event TrackEntryEventDelegate Event;

        readonly SkeletonData data;
        TrackEntry current;

        /// <summary>Plays track 0 on the owner's frames while the owner lives.</summary>
        internal AnimationState(SkeletonData data, Behaviour owner)
        {
            this.data = data;
            Host.tickers.Add(dt =>
            {
                if (owner == null) return false;
                if (owner.isActiveAndEnabled) Tick(dt);
                return true;
            });
        }

        /// <summary>
        /// The track index is ignored here and in SetAnimation, so every track shares one entry in
        /// this stub, whereas Spine keeps an entry per track.
        /// </summary>
        public TrackEntry GetCurrent(int trackIndex) => current;

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            if (!data.animations.TryGetValue(animationName, out Animation animation))
                throw new ArgumentException("Animation not found: " + animationName);
            return current = new TrackEntry { animation = animation, loop = loop };
        }

        void Tick(float dt)
        {
            TrackEntry entry = current;
            if (entry == null || entry.completed) return;
            float before = entry.time;
            entry.time += dt;
            // Only events after the previous time are raised, so an event at time 0 is skipped in
            // this stub, unlike Spine. So is one just past a loop's end: with duration 1, dt 0.1
            // and time 0.95, the frame covers (0.95, 1.05] and then wraps to 0.05, so an event at
            // 0.02 never fires.
            foreach (Event e in entry.animation.events.Where(e => e.Time > before && e.Time <= entry.time).ToArray())
                Event?.Invoke(entry, e);
            if (entry.time < entry.animation.duration) return;
            if (entry.loop) entry.time -= entry.animation.duration;
            else entry.completed = true;
            Complete?.Invoke(entry);
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonDataAsset
    {
        readonly SkeletonData data = new SkeletonData();
        public SkeletonData GetSkeletonData(bool quiet) => data;
    }

    /// <summary>A skeleton on a GameObject: its state starts with startingAnimation on track 0.</summary>
    public class SkeletonRenderer : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string startingAnimation;
        public bool startingLoop;
        Spine.AnimationState state;

        public Spine.AnimationState AnimationState
        {
            get
            {
                if (state == null)
                {
                    // The state, and with it the starting animation, begins only when
                    // AnimationState is first read in this stub, whereas Spine's component builds
                    // it when it initializes.
                    state = new Spine.AnimationState(skeletonDataAsset.GetSkeletonData(false), this);
                    if (!string.IsNullOrEmpty(startingAnimation)) state.SetAnimation(0, startingAnimation, startingLoop);
                }
                return state;
            }
        }
    }

    public class SkeletonGraphic : SkeletonRenderer { }
    public class SkeletonAnimation : SkeletonRenderer { }
}
