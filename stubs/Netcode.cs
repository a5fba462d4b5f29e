// Stand-in for Unity Netcode for GameObjects: NetworkBehaviour, NetworkVariable and ClientRpc.
// Spawn plays the network's part: it sets IsServer and calls OnNetworkSpawn, and a client copy
// spawned against a server copy takes each network variable's value from it, then every change.
// Delivering a client RPC is Netcode's code weaving and is not rebuilt: a call runs the body here.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Unity.Netcode
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ClientRpcAttribute : Attribute { }

    public abstract class NetworkBehaviour : MonoBehaviour
    {
        public bool IsServer { get; private set; }

        public virtual void OnNetworkSpawn() { }

        public virtual void OnNetworkDespawn() { }

        public void Spawn(NetworkBehaviour serverCopy = null)
        {
            IsServer = serverCopy == null;
            if (serverCopy != null)
                foreach (var field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (field.GetValue(serverCopy) is NetworkVariableBase variable)
                        variable.AddClient((NetworkVariableBase) field.GetValue(this));
            OnNetworkSpawn();
        }
    }

    public abstract class NetworkVariableBase
    {
        internal abstract void AddClient(NetworkVariableBase client);
    }

    public class NetworkVariable<T> : NetworkVariableBase
    {
        private readonly List<NetworkVariable<T>> _clients = new List<NetworkVariable<T>>();
        private T _value;

        public OnValueChangedDelegate OnValueChanged;

        public T Value
        {
            get => _value;
            set
            {
                if (EqualityComparer<T>.Default.Equals(_value, value))
                    return;
                var previousValue = _value;
                _value = value;
                OnValueChanged?.Invoke(previousValue, value);
                // Clients here take each change at once, inside this setter; Netcode sends changes
                // over the network and applies them on a later tick.
                foreach (var client in _clients)
                    client.Value = value;
            }
        }

        internal override void AddClient(NetworkVariableBase client)
        {
            var copy = (NetworkVariable<T>) client;
            copy._value = _value;
            _clients.Add(copy);
        }

        public delegate void OnValueChangedDelegate(T previousValue, T newValue);
    }
}
