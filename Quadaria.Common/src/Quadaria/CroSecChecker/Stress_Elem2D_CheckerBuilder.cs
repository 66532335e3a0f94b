namespace Quadaria.CroSecChecker {
  using Utilities;

}
