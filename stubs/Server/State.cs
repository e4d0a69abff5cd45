// Stand-in server state (not project code): the server clock, every player's balance, red packets (fen gained by day), withdrawals,
// phone-chip activity and newcomer-award progress, kept in memory; log uploads kept in memory and in --uploads DIR.
using System;
using System.Collections.Generic;
using System.IO;

namespace Server
{
    // Server time: the --time start plus the real time elapsed since.
    public class Clock
    {
        readonly DateTime _start;
        readonly DateTime _realStart = DateTime.Now;

        public Clock(DateTime start)
        {
            _start = start;
        }

        public DateTime Now => _start + (DateTime.Now - _realStart);

        public long NowMs => ToMs(Now);

        public static long ToMs(DateTime local) => new DateTimeOffset(local).ToUnixTimeMilliseconds();
    }

    public class Withdrawal
    {
        public string OrderId;
        public int Amount;
        public long CreateTime;
    }

    public class Player
    {
        public string Id;
        public int Number;
        public DateTime FirstDay;
        public readonly Random Random;

        // red packets (fen)
        public int Balance;
        public bool RedPacketWaiting;
        public DateTime GainDay;
        public int GainsToday;
        public readonly Dictionary<DateTime, int> Gained = new Dictionary<DateTime, int>();
        public readonly List<Withdrawal> Withdrawals = new List<Withdrawal>();

        // phone-chip activity
        public int SignDay;
        public long SignMs;
        public DateTime DrawDay;
        public int DrawsToday;
        public int PhoneChip;
        public int RedPackChip;

        // newcomer award: the round the progress belongs to, task id → count, and the records (task id, draw time)
        public int AwardRound;
        public readonly SortedDictionary<int, int> AwardProgress = new SortedDictionary<int, int>();
        public readonly List<(int taskId, long noticeTime)> AwardRecords = new List<(int, long)>();

        public Player(string id, int number, DateTime firstDay)
        {
            Id = id;
            Number = number;
            FirstDay = firstDay.Date;
            Random = new Random(id.GetHashCode());
        }
    }

    public class State
    {
        public readonly Clock Clock;
        readonly string _uploads;
        readonly Dictionary<string, Player> _players = new Dictionary<string, Player>();
        readonly Dictionary<string, byte[]> _uploaded = new Dictionary<string, byte[]>();

        public State(Clock clock, string uploads)
        {
            Clock = clock;
            _uploads = uploads;
            if (_uploads != null) Directory.CreateDirectory(_uploads);
        }

        public IEnumerable<Player> Players => _players.Values;

        public Player PlayerOf(string id)
        {
            id = id ?? "";
            if (!_players.TryGetValue(id, out var player))
            {
                player = new Player(id, _players.Count + 1, Clock.Now);
                _players[id] = player;
            }
            return player;
        }

        public string Upload(string fileName, byte[] bytes)
        {
            var name = Path.GetFileName(string.IsNullOrEmpty(fileName) ? "upload-" + (_uploaded.Count + 1) : fileName);
            _uploaded["log/" + name] = bytes;
            if (_uploads != null) File.WriteAllBytes(Path.Combine(_uploads, name), bytes);
            Console.Out.WriteLine("upload " + name + " " + bytes.Length + " bytes");
            return "ok";
        }

        // GET of an uploaded file: log/<name>
        public byte[] Download(string path) => _uploaded.TryGetValue(path, out var bytes) ? bytes : null;
    }
}
