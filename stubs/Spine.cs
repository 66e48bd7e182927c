// Stand-in for the Spine runtime: SkeletonAnimation with its AnimationState (named clips on
// tracks; a clip plays for its length and ends, a looping one plays on; ToString() is the clip
// playing on track 0, or "<none>"), Skeleton (color, flip, skin, slots), skins, slots and
// attachments. Clip lengths and skins come from the SkeletonData the start program gives a
// skeleton; without art, a clip lasts DefaultClipLength.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class SkeletonData
    {
        public const float DefaultClipLength = 1f;
        public Dictionary<string, float> animations = new Dictionary<string, float>();
        public List<SlotData> slots = new List<SlotData>();
        public List<Skin> skins = new List<Skin>();

        public Skin FindSkin(string skinName) { return skins.Find(s => s.name == skinName); }
        internal float Duration(string clip) { float d; return animations.TryGetValue(clip, out d) ? d : DefaultClipLength; }
    }

    public class SlotData
    {
        public string name;
        public string attachmentName;
        public SlotData(string name, string attachmentName) { this.name = name; this.attachmentName = attachmentName; }
    }

    public class Attachment
    {
        public string Name { get; private set; }
        public Attachment(string name) { Name = name; }
    }

    public class Skin
    {
        public string name;
        readonly Dictionary<string, Attachment> attachments = new Dictionary<string, Attachment>();
        public Skin(string name) { this.name = name; }
        public void AddAttachment(int slotIndex, string key, Attachment attachment) { attachments[slotIndex + "/" + key] = attachment; }
        public Attachment GetAttachment(int slotIndex, string key) { Attachment a; return attachments.TryGetValue(slotIndex + "/" + key, out a) ? a : null; }
    }

    public class Slot
    {
        public SlotData data;
        public Attachment Attachment { get; set; }
    }

    public class Skeleton
    {
        public SkeletonData data;
        public List<Slot> slots = new List<Slot>();
        public Skin skin;
        public float r = 1, g = 1, b = 1, a = 1;
        public bool flipX;
        public bool isPlayer;

        public Skeleton(SkeletonData data)
        {
            this.data = data;
            skin = data.FindSkin("default") ?? new Skin("default");
            foreach (SlotData sd in data.slots) slots.Add(new Slot { data = sd });
            SetToSetupPose();
        }

        /// <summary>Puts each slot back on the attachment its setup names.</summary>
        public void SetToSetupPose()
        {
            for (int i = 0; i < slots.Count; i++)
                slots[i].Attachment = slots[i].data.attachmentName == null ? null : skin.GetAttachment(i, slots[i].data.attachmentName);
        }
    }

    public class TrackEntry
    {
        public string animationName;
        public bool loop;
        public float timeScale = 1;
        internal float time, duration, delay;
        internal TrackEntry next;
        public override string ToString() { return animationName; }
    }

    public class AnimationState
    {
        readonly SkeletonData data;
        readonly List<TrackEntry> tracks = new List<TrackEntry>();
        public float TimeScale = 1;

        public AnimationState(SkeletonData data) { this.data = data; }

        TrackEntry Entry(string name, bool loop) { return new TrackEntry { animationName = name, loop = loop, duration = data.Duration(name) }; }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            while (tracks.Count <= trackIndex) tracks.Add(null);
            TrackEntry entry = Entry(animationName, loop);
            tracks[trackIndex] = entry;
            return entry;
        }

        /// <summary>Queues a clip to start after the last queued one; a delay of 0 or less counts from its end.</summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            TrackEntry last = GetCurrent(trackIndex);
            if (last == null) return SetAnimation(trackIndex, animationName, loop);
            while (last.next != null) last = last.next;
            TrackEntry entry = Entry(animationName, loop);
            entry.delay = delay <= 0 ? last.duration + delay : delay;
            last.next = entry;
            return entry;
        }

        public TrackEntry GetCurrent(int trackIndex) { return trackIndex < tracks.Count ? tracks[trackIndex] : null; }

        internal void Update(float delta)
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry e = tracks[i];
                if (e == null) continue;
                e.time += delta * TimeScale * e.timeScale;
                if (e.next != null && e.time >= e.next.delay) { e.next.time = e.time - e.next.delay; tracks[i] = e.next; }
                else if (!e.loop && e.time >= e.duration) tracks[i] = null;
            }
        }

        public override string ToString()
        {
            TrackEntry e = GetCurrent(0);
            return e == null ? "<none>" : e.animationName;
        }
    }
}

public class SkeletonAnimation : MonoBehaviour
{
    /// <summary>Clip lengths, slots and skins of this skeleton, as its art would give them.</summary>
    public Spine.SkeletonData skeletonData;
    Spine.Skeleton skeletonField;
    Spine.AnimationState stateField;

    Spine.SkeletonData Data() { if (skeletonData == null) skeletonData = new Spine.SkeletonData(); return skeletonData; }
    public Spine.Skeleton skeleton { get { if (skeletonField == null) skeletonField = new Spine.Skeleton(Data()); return skeletonField; } }
    public Spine.AnimationState state { get { if (stateField == null) stateField = new Spine.AnimationState(Data()); return stateField; } }

    /// <summary>Setting it plays that clip looping on track 0.</summary>
    public string AnimationName
    {
        get { return state.ToString(); }
        set { state.SetAnimation(0, value, true); }
    }

    /// <summary>Advances the clips by the frame's time.</summary>
    public void Update() { state.Update(Time.deltaTime); }
}
