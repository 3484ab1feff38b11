public class ZombienBase : Entity
{
}
