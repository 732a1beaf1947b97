// Stand-in for SomaSim's random numbers (SomaSim.Math): the IRandom interface and TinyMT, the 32-bit Tiny
// Mersenne Twister (state of four words, parameters mat1 0x8f7011ee, mat2 0xfc78ff1f, tmat 0x3793fdff), so a
// seed always gives the same sequence.
namespace SomaSim.Math
{
    public interface IRandom
    {
        void Init(uint seed);

        /// <summary>An integer in [min, max).</summary>
        int Generate(int min, int max);

        /// <summary>A float in [min, max).</summary>
        float Generate(float min, float max);

        /// <summary>A float in [0, 1).</summary>
        float GenerateFloat();
    }

    public class TinyMT : IRandom
    {
        private const uint Mat1 = 0x8f7011ee;
        private const uint Mat2 = 0xfc78ff1f;
        private const uint TMat = 0x3793fdff;
        private const uint Mask = 0x7fffffff;

        private readonly uint[] _status = new uint[4];

        public TinyMT()
        {
            Init(1);
        }

        public void Init(uint seed)
        {
            _status[0] = seed;
            _status[1] = Mat1;
            _status[2] = Mat2;
            _status[3] = TMat;
            for (uint i = 1; i < 8; i++)
            {
                uint previous = _status[(i - 1) & 3];
                _status[i & 3] ^= i + 1812433253u * (previous ^ (previous >> 30));
            }
            if ((_status[0] & Mask) == 0 && _status[1] == 0 && _status[2] == 0 && _status[3] == 0)
            {
                _status[0] = 'T';
                _status[1] = 'I';
                _status[2] = 'N';
                _status[3] = 'Y';
            }
            for (int i = 0; i < 8; i++)
            {
                NextState();
            }
        }

        public int Generate(int min, int max)
        {
            long range = (long)max - min;
            return range <= 0 ? min : (int)(min + (long)(NextUInt() % (ulong)range));
        }

        public float Generate(float min, float max)
        {
            return min + GenerateFloat() * (max - min);
        }

        public float GenerateFloat()
        {
            return (NextUInt() >> 8) * (1.0f / 16777216.0f);
        }

        private uint NextUInt()
        {
            NextState();
            return Temper();
        }

        private void NextState()
        {
            uint y = _status[3];
            uint x = (_status[0] & Mask) ^ _status[1] ^ _status[2];
            x ^= x << 1;
            y ^= (y >> 1) ^ x;
            _status[0] = _status[1];
            _status[1] = _status[2];
            _status[2] = x ^ (y << 10);
            _status[3] = y;
            if ((y & 1) != 0)
            {
                _status[1] ^= Mat1;
                _status[2] ^= Mat2;
            }
        }

        private uint Temper()
        {
            uint t0 = _status[3];
            uint t1 = _status[0] + (_status[2] >> 8);
            t0 ^= t1;
            if ((t1 & 1) != 0)
            {
                t0 ^= TMat;
            }
            return t0;
        }
    }
}
