// The native-callback attribute, which several game files use without importing its namespace.
global using AOT;
