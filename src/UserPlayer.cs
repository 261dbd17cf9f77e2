public class UserPlayer : Player {
}
