public class Zombien : CharacterModel
{
}
