/*
 * Checks the dog's ragdoll, Audioble and Talkable components through a DogWrapper built by
 * DogWrapper.Build. xUnit makes a new DogTests for each test, so every test gets its own dog after
 * Frames.Reset. Tests call actions either through the wrapper's generated methods or on the
 * components directly, record component events into _events, and run Frames forward to check state
 * part-way and at the end.
 */
using System.Collections.Generic;
using System.Linq;
using AnimalsHelperLibrary;
using Example;
using UnityEngine;
using Xunit;

// The dog's ragdoll, voice and speech bubble, built as scene 93 builds them.
public class DogTests
{
    private readonly DogWrapper _dog;
    private readonly List<string> _events = new List<string>();

    public DogTests()
    {
        Frames.Reset();
        _dog = new DogWrapper(DogWrapper.Build(Vector3.zero));
        // One frame is stepped after the build, before any test acts.
        Frames.Step();
    }

    private RagdollHelper Ragdoll => _dog.RagdollHelper_0;

    private Animator Animator => Ragdoll.GetComponent<Animator>();

    /// <summary>
    /// The tests treat index 1 as the head and index 0 as the bone whose drag they read, so they
    /// rely on the order this returns.
    /// </summary>
    private Rigidbody[] Bones => Ragdoll.GetComponentsInChildren<Rigidbody>();

    [Fact]
    public void Ragdoll_FallsAsleep_ThenWakesUpInItsPose()
    {
        var mainRigidbody = _dog.GetGameObject().GetComponent<Rigidbody>();
        var bodyCollider = _dog.GetGameObject().GetComponent<Collider>();
        var boneColliders = Ragdoll.GetComponentsInChildren<Collider>();
        var head = Bones[1].transform;
        var pose = head.localPosition;
        Ragdoll.DieCalled += () => _events.Add("die");
        Ragdoll.ResurrectCalled += () => _events.Add("resurrect");

        _dog.RagdollHelper_0_Die();

        Assert.False(Animator.enabled);
        Assert.True(mainRigidbody.isKinematic);
        Assert.All(Bones, bone => Assert.False(bone.isKinematic));
        Assert.All(boneColliders, collider => Assert.True(collider.enabled));
        Assert.False(bodyCollider.enabled);
        // After two more units of frames, the bones' drag must have risen above zero.
        Frames.Run(2);
        Assert.True(Bones[0].drag > 0);

        // The head is moved out of its pose so that the blend back to the pose can be checked.
        head.localPosition = new Vector3(1, -1, 0);
        _dog.RagdollHelper_0_Resurrect();

        Assert.All(Bones, bone => Assert.True(bone.isKinematic));
        Assert.All(boneColliders, collider => Assert.False(collider.enabled));
        Assert.True(bodyCollider.enabled);
        // At 0.5 the blend is still running; by 1.1 it must have finished. So the return to the
        // pose has to end between those two points.
        Frames.Run(0.5f);
        Assert.False(Animator.enabled);
        Assert.False(Near(pose, head.localPosition));
        Frames.Run(0.6f);
        Assert.True(Animator.enabled);
        Assert.True(Near(pose, head.localPosition));
        Assert.False(mainRigidbody.isKinematic);
        // Each event fires once, in call order.
        Assert.Equal(new[] { "die", "resurrect" }, _events);
    }

    // The blend's last frame stops short of the pose by a frame's share.
    private static bool Near(Vector3 a, Vector3 b) => new[] { a.x - b.x, a.y - b.y, a.z - b.z }.All(d => System.Math.Abs(d) < 0.05f);

    [Fact]
    public void Ragdoll_EachActionStopsTheRoutineOfTheOther()
    {
        Ragdoll.Die();
        Frames.Run(1);
        Ragdoll.Resurrect();
        // The drag is read just after the first Resurrect. That resurrection is then cut off by
        // Die half a unit later, and after the final Resurrect the drag may end at most 0.011
        // above the value read here.
        var drag = Bones[0].drag;
        Frames.Run(0.5f);
        Ragdoll.Die();
        Frames.Run(1);

        Assert.False(Animator.enabled);
        Ragdoll.Resurrect();
        Frames.Run(3);
        Assert.True(Animator.enabled);
        Assert.True(Bones[0].drag < drag + 0.01f * 1.1f);
    }

    [Fact]
    public void Ragdoll_JointsKeepTheirAnchors_WhenTheParentIsScaled()
    {
        var joint = Ragdoll.GetComponentInChildren<Joint>();
        var anchor = joint.anchor;

        // The anchor is moved and the parent scaled by 2. After one frame the anchor must again
        // equal the value it was built with.
        joint.anchor = new Vector3(0, 0, -0.2f);
        _dog.GetGameObject().transform.localScale = new Vector3(2, 2, 2);
        Frames.Step();

        Assert.Equal(anchor, joint.anchor);
    }

    [Fact]
    public void Audioble_PlaysOnce_PlaysLooped_Stops()
    {
        var audio = _dog.Audioble_0;
        var source = audio.GetComponent<AudioSource>();
        audio.PlayOneShootCalled += type => _events.Add($"once {type}");
        audio.PlayLoopedCalled += type => _events.Add($"looped {type}");
        audio.StopCalled += () => _events.Add("stop");

        _dog.Audioble_0_PlayAudioOneShot(AnimalSoundType.Roar);
        // isPlaying comes from the stub AudioSource. It stays true while loop is set; without loop
        // it is true only until the clip's length has passed since Play, so the one-shot has ended
        // by 2.1.
        Assert.True(source.isPlaying);
        Assert.Equal("Roar", source.clip.name);
        Frames.Run(2.1f);
        Assert.False(source.isPlaying);

        _dog.Audioble_0_PlayAudioLooped(AnimalSoundType.Roar);
        // Looped playback outlasts any clip length, because the stub ignores the length while loop
        // is set.
        Frames.Run(5);
        Assert.True(source.isPlaying);
        _dog.Audioble_0_StopAudio();
        Assert.False(source.isPlaying);
        Assert.Equal(new[] { "once Roar", "looped Roar", "stop" }, _events);
    }

    [Fact]
    public void Talkable_RevealsTheMessage_ThenHidesTheBubbleAfterTheDelay()
    {
        var talkable = _dog.Talkable_0;
        // Worked numbers: at 10 characters a second, the ten characters of "Woof woof!" take 1 to
        // reveal, then HideDelay adds 1 and the fade-out adds 0.25. At 0.5 the text is partial and
        // the 0.25 fade-in has reached Scale 2. At 1.1 the text is full. At 2.0 the bubble is
        // still active, and by 2.4 it is hidden.
        talkable.SpeechSpeed = 10;
        talkable.HideDelay = 1;
        talkable.FadeTime = 0.25f;
        talkable.Scale = 2;
        talkable.ShowTextCalled += (header, message) => _events.Add($"{header}: {message}");

        _dog.Talkable_0_SayText("Woof woof!", "Dog");

        Assert.Equal("Dog", talkable.headerText.text);
        Frames.Run(0.5f);
        Assert.True(talkable.bubble.gameObject.activeSelf);
        Assert.Equal(2, talkable.bubble.localScale.x);
        Assert.InRange(talkable.messageText.text.Length, 1, 9);
        Assert.StartsWith(talkable.messageText.text, "Woof woof!");
        Frames.Run(0.6f);
        Assert.Equal("Woof woof!", talkable.messageText.text);
        Frames.Run(0.9f);
        Assert.True(talkable.bubble.gameObject.activeSelf);
        Frames.Run(0.4f);
        Assert.False(talkable.bubble.gameObject.activeSelf);
        Assert.Equal(new[] { "Dog: Woof woof!" }, _events);
    }

    [Fact]
    public void Talkable_StopSpeaking_CutsTheMessageAndHidesTheBubble()
    {
        var talkable = _dog.Talkable_0;
        talkable.HideTextCalled += () => _events.Add("hide");
        talkable.SayText("A long story about a dart in the forest", "Dog");
        Frames.Run(0.5f);

        _dog.Talkable_0_StopSpeaking();
        // The text is captured right after stopping. Another second must add no characters, and
        // the default 0.3 fade must finish hiding the bubble.
        var said = talkable.messageText.text;
        Frames.Run(1);

        Assert.False(talkable.bubble.gameObject.activeSelf);
        Assert.Equal(said, talkable.messageText.text);
        Assert.Equal(new[] { "hide" }, _events);
    }

    [Fact]
    public void Talkable_Settings_TurnOffAnimationHidingAndTheBubble()
    {
        var talkable = _dog.Talkable_0;
        talkable.IsAnimateText = false;
        talkable.HideBubbleAtTheEndOfReplica = false;

        talkable.SayText("Woof", "Dog");
        // With animation and hiding off, SpeakRoutine never yields, so the whole message is set
        // inside SayText before any frame runs.
        Assert.Equal("Woof", talkable.messageText.text);
        Frames.Run(10);
        Assert.True(talkable.bubble.gameObject.activeSelf);

        talkable.StopSpeaking();
        Frames.Run(1);
        // StopSpeaking has already hidden the bubble. With ShowTextBubble off, Fade(true) is never
        // called, so the bubble stays hidden while the text still changes.
        talkable.ShowTextBubble = false;
        talkable.SayText("Grr", "Dog");
        Frames.Run(1);
        Assert.False(talkable.bubble.gameObject.activeSelf);
        Assert.Equal("Grr", talkable.messageText.text);
    }

    [Fact]
    public void Talkable_BubbleFacesThePlayer()
    {
        var player = new GameObject();
        player.transform.position = new Vector3(5, 1, 0);
        // The stub Camera sets Camera.main in its Awake, making this object the one
        // Talkable.Update turns toward.
        player.AddComponent<Camera>();
        var bubble = _dog.Talkable_0.bubble;

        Frames.Step();

        // The bubble is near the origin and the camera is at x 5, so LookAt points the bubble's
        // forward axis toward +x.
        var forward = bubble.rotation * new Vector3(0, 0, 1);
        Assert.True(forward.x > 0.9f);
        // With BubbleLookAtPlayer off, Update stops turning the bubble, so moving the camera to x
        // -5 leaves it facing +x.
        _dog.Talkable_0.BubbleLookAtPlayer = false;
        player.transform.position = new Vector3(-5, 1, 0);
        Frames.Step();
        Assert.True((bubble.rotation * new Vector3(0, 0, 1)).x > 0.9f);
    }
}
