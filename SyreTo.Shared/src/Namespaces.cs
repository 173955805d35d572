// Namespaces the app's files import that hold nothing yet.
namespace SyreTo.Shared.Localised
{
}

namespace SyreTo.Types
{
}

namespace SyreTo.Droid
{
}
