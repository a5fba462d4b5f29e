/*
 * Checks the dog's three network mirrors. It builds a server dog, whose mirrors spawn with no
 * copy, and a client dog, whose mirrors spawn against the server's through the Netcode stub's
 * Spawn. Helpers find a mirror by type, list an event's subscribers by reflection, and call a
 * client RPC by name; under the stub, such a call just runs the body on the copy it is called on.
 * The tests check which copy subscribes to component events, that Talkable settings set on the
 * server reach the client, and which copy the RPC bodies change.
 */
using System;
using System.Linq;
using System.Reflection;
using AnimalsHelperLibrary;
using Example;
using Unity.Netcode;
using UnityEngine;
using Xunit;

// The dog's multiplayer mirrors: a server copy and a client copy spawned against it.
public class NetworkTests
{
    private readonly DogWrapper _server;
    private readonly DogWrapper _client;

    public NetworkTests()
    {
        Frames.Reset();
        _server = Spawn(null);
        // The server dog is built first, because the client mirrors copy each network variable's
        // current value from the server mirrors when they spawn.
        _client = Spawn(_server);
    }

    private static DogWrapper Spawn(DogWrapper server)
    {
        var dog = new DogWrapper(DogWrapper.Build(Vector3.zero));
        foreach (var mirror in new NetworkBehaviour[]
                 {
                     dog.RagdollHelper_0.gameObject.AddComponent<NetworkRagdollHelper>(),
                     dog.GetGameObject().AddComponent<NetworkAudioble>(),
                     dog.GetGameObject().AddComponent<NetworkTalkable>()
                 })
            mirror.Spawn(server == null ? null : Mirror(server, mirror.GetType()));
        return dog;
    }

    /// <summary>
    /// Single throws unless the dog has exactly one mirror of that type.
    /// </summary>
    private static NetworkBehaviour Mirror(DogWrapper dog, Type type) =>
        dog.GetGameObject().GetComponentsInChildren<NetworkBehaviour>().Single(mirror => mirror.GetType() == type);

    /// <summary>
    /// A field-like event stores its delegate in a private field with the event's name, so reading
    /// that field gives the current subscribers. An event with none has a null field, which gives
    /// an empty array.
    /// </summary>
    private static Delegate[] Subscribers(object component, string eventName) =>
        ((Delegate) component.GetType().GetField(eventName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(component))?.GetInvocationList() ?? new Delegate[0];

    /// <summary>
    /// The RPC methods are non-public, so they are found by name with NonPublic binding. The values
    /// must match the method's parameters, or Invoke throws.
    /// </summary>
    private static void Rpc(DogWrapper dog, Type mirror, string rpc, params object[] values) =>
        mirror.GetMethod(rpc, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Mirror(dog, mirror), values);

    [Fact]
    public void OnTheServer_EachMirrorFollowsItsComponentsEvents()
    {
        var events = new (object Component, Type Mirror, string Event)[]
        {
            (_server.RagdollHelper_0, typeof(NetworkRagdollHelper), "DieCalled"),
            (_server.RagdollHelper_0, typeof(NetworkRagdollHelper), "ResurrectCalled"),
            (_server.Audioble_0, typeof(NetworkAudioble), "PlayOneShootCalled"),
            (_server.Audioble_0, typeof(NetworkAudioble), "PlayLoopedCalled"),
            (_server.Audioble_0, typeof(NetworkAudioble), "StopCalled"),
            (_server.Talkable_0, typeof(NetworkTalkable), "ShowTextCalled"),
            (_server.Talkable_0, typeof(NetworkTalkable), "HideTextCalled")
        };

        // A handler counts only when its Target is that dog's mirror of the named type.
        foreach (var (component, mirror, eventName) in events)
            Assert.Contains(Subscribers(component, eventName), handler => handler.Target == Mirror(_server, mirror));

        // Two of the client's events are sampled; the client copy must leave them without
        // subscribers.
        Assert.Empty(Subscribers(_client.RagdollHelper_0, "DieCalled"));
        Assert.Empty(Subscribers(_client.Talkable_0, "ShowTextCalled"));
    }

    [Fact]
    public void TalkableSettings_ReachTheClientCopy()
    {
        var talkable = _server.Talkable_0;
        talkable.Scale = 3;
        talkable.FadeTime = 1;
        talkable.HideBubbleAtTheEndOfReplica = false;
        talkable.HideDelay = 4;
        talkable.IsAnimateText = false;
        talkable.SpeechSpeed = 5;
        talkable.ShowTextBubble = false;
        talkable.BubbleLookAtPlayer = false;

        // One frame must be enough for the settings to reach the client. Under the stub, each
        // change to a server NetworkVariable is passed straight to the client's variable.
        Frames.Step();

        var copy = _client.Talkable_0;
        Assert.Equal((3f, 1f, false, 4f, false, 5f, false, false),
            (copy.Scale, copy.FadeTime, copy.HideBubbleAtTheEndOfReplica, copy.HideDelay, copy.IsAnimateText, copy.SpeechSpeed, copy.ShowTextBubble, copy.BubbleLookAtPlayer));
    }

    [Fact]
    public void ClientRpcBodies_DriveTheClientsComponents_AndNotTheServers()
    {
        // Each body runs on both copies. The checks below require it to change only the client's
        // components and leave the server's as built.
        foreach (var dog in new[] { _server, _client })
        {
            Rpc(dog, typeof(NetworkRagdollHelper), "DieClientRpc");
            Rpc(dog, typeof(NetworkAudioble), "PlayLoopedClientRpc", AnimalSoundType.Roar);
            Rpc(dog, typeof(NetworkTalkable), "ShowTextClientRpc", "Dog", "Woof");
        }

        Assert.False(_client.RagdollHelper_0.GetComponent<Animator>().enabled);
        Assert.True(_client.Audioble_0.GetComponent<AudioSource>().loop);
        Assert.Equal("Dog", _client.Talkable_0.headerText.text);
        Assert.True(_server.RagdollHelper_0.GetComponent<Animator>().enabled);
        // The server keeps default values: the stub AudioSource reports not playing until Play is
        // called, and the stub Text starts empty.
        Assert.False(_server.Audioble_0.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("", _server.Talkable_0.headerText.text);

        Rpc(_client, typeof(NetworkAudioble), "PlayOneShootClientRpc", AnimalSoundType.Roar);
        // A one-shot on the client must clear loop, since Audioble.Play sets loop to false for a
        // single play.
        Assert.False(_client.Audioble_0.GetComponent<AudioSource>().loop);
        Rpc(_client, typeof(NetworkAudioble), "StopClientRpc");
        Rpc(_client, typeof(NetworkRagdollHelper), "ResurrectClientRpc");
        Rpc(_client, typeof(NetworkTalkable), "HideTextClientRpc");
        // 1.5 covers Talkable's default 0.3 fade-out, and the Animator must be back on by then
        // too.
        Frames.Run(1.5f);

        Assert.False(_client.Audioble_0.GetComponent<AudioSource>().isPlaying);
        Assert.True(_client.RagdollHelper_0.GetComponent<Animator>().enabled);
        Assert.False(_client.Talkable_0.bubble.gameObject.activeSelf);
    }
}
