global using AudioFixLite;
