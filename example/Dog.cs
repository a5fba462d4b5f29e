/*
 * Gives the scene logic one object with a body, sound and a speech bubble. The constructor finds
 * three components anywhere under the object's descriptor, inactive ones included, and each method
 * forwards one call to one of them unchanged. Build assembles such an object from nothing: a root
 * with body and voice, a Model child with hips and head bodies under a RagdollHelper, and a Bubble
 * child with two text children.
 */
using AnimalsHelperLibrary;
using UnityEngine;
using UnityEngine.UI;
using Varwin;
using Varwin.Public;

namespace Example
{
    // The dog of scene 93: a body on a ragdoll with two bones, a voice and a speech bubble, and the
    // wrapper through which the logic reaches their actions.
    public class DogWrapper : Wrapper
    {
        public readonly RagdollHelper RagdollHelper_0;
        public readonly Audioble Audioble_0;
        public readonly Talkable Talkable_0;

        public DogWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
            // GetComponentInChildren checks the object's own components before its children's. So
            // RagdollHelper_0 comes from the Model child, while Audioble_0 and Talkable_0 come
            // from the root. Passing true lets the lookup work while the object is inactive.
            RagdollHelper_0 = VarwinObjectDescriptor.GetComponentInChildren<RagdollHelper>(true);
            Audioble_0 = VarwinObjectDescriptor.GetComponentInChildren<Audioble>(true);
            Talkable_0 = VarwinObjectDescriptor.GetComponentInChildren<Talkable>(true);
        }

        public void RagdollHelper_0_Die() => RagdollHelper_0.Die();

        public void RagdollHelper_0_Resurrect() => RagdollHelper_0.Resurrect();

        public void Audioble_0_PlayAudioOneShot(AnimalSoundType type) => Audioble_0.PlayAudioOneShot(type);

        public void Audioble_0_PlayAudioLooped(AnimalSoundType type) => Audioble_0.PlayAudioLooped(type);

        public void Audioble_0_StopAudio() => Audioble_0.StopAudio();

        public void Talkable_0_SayText(string message, string header) => Talkable_0.SayText(message, header);

        public void Talkable_0_StopSpeaking() => Talkable_0.StopSpeaking();

        public static GameObject Build(Vector3 position)
        {
            var dog = new GameObject("Dog");
            // The object stays inactive while it is assembled, so no component's Awake runs before
            // rootColliders, clips, bubble and the two texts are set. The SetActive(true) at the
            // end wakes them all at once.
            dog.SetActive(false);
            dog.transform.position = position;
            dog.AddComponent<VarwinObjectDescriptor>();
            dog.AddComponent<VarwinObject>();
            dog.AddComponent<Rigidbody>();
            var body = dog.AddComponent<Collider>();

            var model = Child(dog, "Model");
            var hips = Child(model, "Hips");
            hips.AddComponent<Rigidbody>().isKinematic = true;
            hips.AddComponent<Collider>();
            var head = Child(hips, "Head");
            head.transform.localPosition = new Vector3(0, 0.3f, 0.4f);
            head.AddComponent<Rigidbody>().isKinematic = true;
            head.AddComponent<Collider>();
            head.AddComponent<Joint>().anchor = new Vector3(0, 0, -0.1f);
            model.AddComponent<RagdollHelper>().rootColliders = new[] { body };

            // The clip holds 88200 samples at 44100 per second, so its length is 88200 / 44100 = 2
            // seconds.
            dog.AddComponent<Audioble>().clips = new[] { AudioClip.Create("Roar", 88200, 1, 44100, false) };

            var bubble = Child(dog, "Bubble");
            bubble.transform.localPosition = new Vector3(0, 1, 0);
            var talkable = dog.AddComponent<Talkable>();
            talkable.bubble = bubble.transform;
            talkable.headerText = Child(bubble, "Header").AddComponent<Text>();
            talkable.messageText = Child(bubble, "Message").AddComponent<Text>();

            dog.SetActive(true);
            return dog;
        }

        private static GameObject Child(GameObject parent, string name)
        {
            var child = new GameObject(name);
            child.transform.parent = parent.transform;
            return child;
        }
    }
}
