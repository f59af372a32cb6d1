// Replacement for the PHP runtime: placeholder until the runtime types land.
namespace PHP.Core { }
