public class Trap
{
}
