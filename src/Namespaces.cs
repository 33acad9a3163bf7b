// Namespaces named by using lines; they hold nothing.
namespace CLProtocol { }
namespace Cross { }
