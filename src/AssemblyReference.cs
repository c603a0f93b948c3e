/*
 * Declares an empty public class in the Domain namespace, with no members or behavior.
 */
namespace Domain;

public class AssemblyReference;
