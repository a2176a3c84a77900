// Small working replacement of the BeIT.MemCached client for this project: no package registry serves it.
// It has only what Zenberex.VCS_SAAS.Common's RemoteCacheProvider calls and speaks the memcached text protocol over TCP
// (set / get / delete / flush_all). Strings travel as UTF-8 (flags 0), other values through BinaryFormatter (flags 1).
// A server that cannot be reached reads as a cache miss.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace BeIT.MemCached
{
    public class MemcachedClient
    {
        private static readonly Dictionary<string, MemcachedClient> Instances = new Dictionary<string, MemcachedClient>();

        /// <summary>
        /// One connection per server, used under a lock, so concurrent calls to the same server
        /// wait for each other; the BeIT client keeps a pool of sockets for each server instead.
        /// </summary>
        private readonly ServerConnection[] _servers;

        private MemcachedClient(string[] servers)
        {
            _servers = new ServerConnection[servers.Length];
            for (int i = 0; i < servers.Length; i++)
            {
                _servers[i] = new ServerConnection(servers[i].Trim());
            }
        }

        /// <summary>
        /// 按名称登记一个客户端，servers 为 "主机:端口" 列表
        /// </summary>
        public static void Setup(string name, string[] servers)
        {
            lock (Instances)
            {
                Instances[name] = new MemcachedClient(servers);
            }
        }

        public static MemcachedClient GetInstance(string name)
        {
            lock (Instances)
            {
                MemcachedClient client;
                if (!Instances.TryGetValue(name, out client))
                {
                    throw new ArgumentException("没有登记的 memcached 客户端：" + name);
                }
                return client;
            }
        }

        public bool Set(string key, object value, TimeSpan expiry)
        {
            int flags;
            byte[] data = Serialize(value, out flags);
            string reply = ServerFor(key).Store(string.Format("set {0} {1} {2} {3}", key, flags, (int)expiry.TotalSeconds, data.Length), data);
            return reply == "STORED";
        }

        public object Get(string key)
        {
            int flags;
            byte[] data = ServerFor(key).Get(key, out flags);
            return data == null ? null : Deserialize(data, flags);
        }

        public bool Delete(string key)
        {
            return ServerFor(key).Command("delete " + key) == "DELETED";
        }

        public void FlushAll()
        {
            foreach (ServerConnection server in _servers)
            {
                server.Command("flush_all");
            }
        }

        private ServerConnection ServerFor(string key)
        {
            // FNV-1a：同一个 key 在各个进程里总是落在同一台服务器上
            uint hash = 2166136261;
            foreach (byte b in Encoding.UTF8.GetBytes(key))
            {
                hash = (hash ^ b) * 16777619;
            }
            return _servers[hash % (uint)_servers.Length];
        }

        private static byte[] Serialize(object value, out int flags)
        {
            string text = value as string;
            if (text != null)
            {
                flags = 0;
                return Encoding.UTF8.GetBytes(text);
            }
            flags = 1;
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, value);
                return ms.ToArray();
            }
        }

        private static object Deserialize(byte[] data, int flags)
        {
            if (flags == 0)
            {
                return Encoding.UTF8.GetString(data);
            }
            using (MemoryStream ms = new MemoryStream(data))
            {
                return new BinaryFormatter().Deserialize(ms);
            }
        }

        /// <summary>
        /// 一台服务器上的一条连接，调用之间串行使用；出错时关闭，下次调用重新连接
        /// </summary>
        private class ServerConnection
        {
            private readonly string _host;
            private readonly int _port;
            private TcpClient _tcp;
            private Stream _stream;

            public ServerConnection(string address)
            {
                int colon = address.LastIndexOf(':');
                _host = colon < 0 ? address : address.Substring(0, colon);
                _port = colon < 0 ? 11211 : int.Parse(address.Substring(colon + 1));
            }

            public string Command(string line)
            {
                return Store(line, null);
            }

            public string Store(string line, byte[] data)
            {
                lock (this)
                {
                    try
                    {
                        WriteLine(line, data);
                        return ReadLine();
                    }
                    catch (Exception ex) when (ex is IOException || ex is SocketException)
                    {
                        Close();
                        return null;
                    }
                }
            }

            public byte[] Get(string key, out int flags)
            {
                flags = 0;
                lock (this)
                {
                    try
                    {
                        WriteLine("get " + key, null);
                        byte[] data = null;
                        string line;
                        // VALUE <key> <flags> <bytes>\r\n<data>\r\n ... END\r\n
                        while ((line = ReadLine()) != "END")
                        {
                            string[] parts = line.Split(' ');
                            if (parts[0] != "VALUE")
                            {
                                throw new IOException("memcached: " + line);
                            }
                            flags = int.Parse(parts[2]);
                            data = ReadBytes(int.Parse(parts[3]));
                            ReadLine();
                        }
                        return data;
                    }
                    catch (Exception ex) when (ex is IOException || ex is SocketException)
                    {
                        Close();
                        return null;
                    }
                }
            }

            private void WriteLine(string line, byte[] data)
            {
                if (_tcp == null)
                {
                    // A connect that fails throws SocketException, which the caller catches, so a
                    // server that is down is dialled again on every call; the BeIT socket pool
                    // instead waits a while before it retries a dead server.
                    _tcp = new TcpClient(_host, _port);
                    _stream = _tcp.GetStream();
                }
                MemoryStream ms = new MemoryStream();
                byte[] head = Encoding.UTF8.GetBytes(line + "\r\n");
                ms.Write(head, 0, head.Length);
                if (data != null)
                {
                    ms.Write(data, 0, data.Length);
                    ms.Write(new byte[] { 13, 10 }, 0, 2);
                }
                _stream.Write(ms.GetBuffer(), 0, (int)ms.Length);
            }

            private string ReadLine()
            {
                MemoryStream ms = new MemoryStream();
                int b;
                while ((b = _stream.ReadByte()) != '\n')
                {
                    if (b < 0)
                    {
                        throw new IOException("memcached: connection closed");
                    }
                    ms.WriteByte((byte)b);
                }
                return Encoding.UTF8.GetString(ms.ToArray()).TrimEnd('\r');
            }

            private byte[] ReadBytes(int count)
            {
                byte[] data = new byte[count];
                int read = 0;
                while (read < count)
                {
                    int n = _stream.Read(data, read, count - read);
                    if (n <= 0)
                    {
                        throw new IOException("memcached: connection closed");
                    }
                    read += n;
                }
                return data;
            }

            private void Close()
            {
                if (_tcp != null)
                {
                    _tcp.Close();
                }
                _tcp = null;
                _stream = null;
            }
        }
    }
}
