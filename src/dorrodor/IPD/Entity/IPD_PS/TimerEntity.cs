
/*
 * Holds one settable string, EndTimer, with no parsing, defaults or validation.
 */
namespace dorrodor.IPD.Entity.IPD_PS
{
    public class TimerEntity
    {
        public string EndTimer { get; set; }
    }
}
