public class Projectile
{
}
