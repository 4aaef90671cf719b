/*
 * Turns the left and right levels reported by the device back into one balance value on Balance's
 * -1 to +1 scale. It can also write the two raw levels back out as a payload.
 */
namespace Communication.JsonApi
{
    public class DspBalanceResponse : JsonResponse
    {
        private readonly double left;
        private readonly double right;

        public DspBalanceResponse(Destination d, int left, int right) : base(d)
        {
            this.left = left;
            this.right = right;
        }

        /// <summary>
        /// Divides the quieter channel by the louder one. With left 4194304 and right 8388608 this
        /// gives 1 - 0.5 = +0.5, meaning left is reduced. Equal levels, including both zero, give
        /// 0.
        /// </summary>
        public double Balance
        {
            get
            {
                if (left    > right) return -(1d - (right / left));
                if (right   > left ) return 1d - (left / right);
                return 0;
            }
        }

        protected override JsonCommandType CommandType => JsonCommandType.DspBalance;

        protected override object GetPayload()
        {
            return new Payload
            {
                Left = (int)left,
                Right = (int)right,
            };
        }

        public class Payload
        {
            public int Left { get; set; }
            public int Right { get; set; }
        }
    }
}
