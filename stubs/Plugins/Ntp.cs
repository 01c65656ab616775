// Stands in for Yort.Ntp (package not served here): one SNTP exchange over UDP. The NTP_SERVER
// setting (host[:port]) replaces the server the app names.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Yort.Ntp
{
    public class RequestTimeResult
    {
        internal RequestTimeResult(DateTime ntpTime)
        {
            NtpTime = ntpTime;
        }

        public DateTime NtpTime { get; }
    }

    public class NtpClient
    {
        private readonly string serveur;

        public NtpClient(string serverAddress)
        {
            serveur = Environment.GetEnvironmentVariable("NTP_SERVER") ?? serverAddress;
        }

        // Sends a client request (version 3, mode 3) and reads the server's transmit timestamp;
        // fails when no answer comes within 5 s.
        public Task<RequestTimeResult> RequestTimeAsync() => Task.Run(() =>
        {
            string[] hote = serveur.Split(':');
            using (var udp = new UdpClient())
            {
                udp.Client.ReceiveTimeout = 5000;
                udp.Connect(hote[0], hote.Length > 1 ? int.Parse(hote[1]) : 123);
                var requete = new byte[48];
                requete[0] = 0x1B;
                udp.Send(requete, requete.Length);
                IPEndPoint source = null;
                byte[] reponse = udp.Receive(ref source);
                ulong secondes = (ulong)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(reponse, 40)) & 0xFFFFFFFF;
                ulong fraction = (ulong)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(reponse, 44)) & 0xFFFFFFFF;
                long ticks = (long)(secondes * TimeSpan.TicksPerSecond + (fraction * TimeSpan.TicksPerSecond >> 32));
                return new RequestTimeResult(new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddTicks(ticks));
            }
        });
    }
}
