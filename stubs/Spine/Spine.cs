// Stand-in for the Spine runtime and spine-unity (Esoteric Software): a skeleton's slots and its animation
// state. Nothing is drawn; the host plays an animation's end or its keyed event through the public
// delegates Complete and Event.
using System.Collections.Generic;

namespace Spine
{
    public delegate void TrackEntryDelegate(TrackEntry trackEntry);

    public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

    public class Animation
    {
        internal string name;
    }

    public class TrackEntry
    {
        internal Animation animation;
        public bool Loop;
    }

    public class EventData
    {
        internal string name;

        public EventData(string name)
        {
            this.name = name;
        }
    }

    public class Event
    {
        public EventData Data;

        public Event(float time, EventData data)
        {
            Data = data;
        }
    }

    public class Slot
    {
        public float A = 1;
    }

    public class Skeleton
    {
        Dictionary<string, Slot> slots = new Dictionary<string, Slot>();
        public bool flipX;

        /// <summary>
        /// An unknown name gets a new slot with alpha 1, whereas Spine returns null.
        /// </summary>
        public Slot FindSlot(string slotName)
        {
            if (!slots.ContainsKey(slotName))
            {
                slots[slotName] = new Slot();
            }
            return slots[slotName];
        }
    }

    public class AnimationState
    {
        public TrackEntryDelegate Complete;
        public TrackEntryEventDelegate Event;
        TrackEntry current;

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            current = new TrackEntry { animation = new Animation { name = animationName }, Loop = loop };
            return current;
        }

        /// <summary>
        /// Ignores trackIndex and returns the last entry set, or null before the first one, whereas
        /// Spine keeps a separate entry per track.
        /// </summary>
        public TrackEntry GetCurrent(int trackIndex)
        {
            return current;
        }
    }
}

namespace Spine.Unity
{
    public class SpineSlot : System.Attribute
    {
    }

    public class SkeletonAnimation : UnityEngine.MonoBehaviour
    {
        public string initialSkinName;
        public AnimationState state;
        public Skeleton skeleton;

        public string AnimationName
        {
            get { return state == null || state.GetCurrent(0) == null ? null : state.GetCurrent(0).animation.name; }
        }

        public void Initialize(bool overwrite)
        {
            state = new AnimationState();
            skeleton = new Skeleton();
        }
    }
}
